/*
 * Signals for a panorama tap, going back to the pathway, and a fun fact tap that carries an int.
 */
using strange.extensions.signal.impl;

public class TapPanoramaSignal : Signal { }

public class BackToPathwaySignal : Signal { }

public class TapFunFactSignal : Signal<int> { }
