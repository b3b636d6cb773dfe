/*
 * Signals to open the did-you-know panel with a string, and to close it.
 */
using strange.extensions.signal.impl;

public class OpenUIDidYouKnowSignal : Signal<string> { }

public class CloseUIDidYouKnowSignal : Signal { }
