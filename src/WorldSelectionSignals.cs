/*
 * Signals for tapping a world tile, carrying its WORLDS value, and for going back to world
 * selection.
 */
using strange.extensions.signal.impl;

public class TapWorldSignal : Signal<WORLDS> { }

public class BackToWorldSelectionSignal : Signal { }
