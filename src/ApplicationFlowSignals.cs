/*
 * Declares the signal types that drive the app's flow: startup, world loading, entering and
 * leaving pathways and panoramas, fades to and from black, splash and loading screens, and a
 * timer.
 */
using strange.extensions.signal.impl;

public class StartUpSignal : Signal { }

public class ResetUIWorldSignal : Signal { }

public class LoadWorldSignal : Signal { }

public class ExitPathwaySignal : Signal { }

public class EnterPathwaySignal : Signal { }

public class ExitPanoramaSignal : Signal { }

public class EnterPanoramaSignal : Signal { }

public class FadeInBlackSignal : Signal { }

public class FadeOutBlackSignal : Signal { }

public class OpenUISplashSignal : Signal { }

public class CloseUISplashSignal : Signal { }

public class OpenUILoadingSignal : Signal { }

public class CloseUILoadingSignal : Signal { }

/// <summary>
/// The only signal in this file with a payload: one string per dispatch.
/// </summary>
public class AddDebugLineSignal : Signal<string> { }

public class StartTimerSignal : Signal { }

public class StopTimerSignal : Signal { }
