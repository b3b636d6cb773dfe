/*
 * A pathway tap carries its PATHWAYS value and a target Transform; the back signal returns to the
 * world.
 */
using strange.extensions.signal.impl;

using UnityEngine;

public class TapPathwaySignal : Signal<PATHWAYS, Transform> { }

public class BackToWorldSignal : Signal { }
