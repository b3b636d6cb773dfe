/*
 * Signals to open and close the world selection, world, help and info panels, plus three that push
 * a project, pathway or fun fact record into the info panel.
 */
using strange.extensions.signal.impl;

// Open/Close World Select
public class OpenUIWorldSelectionSignal : Signal { }

public class CloseUIWorldSelectionSignal : Signal { }

// Open Specific World
public class OpenUIWorldSignal : Signal { }

public class CloseUIWorldSignal : Signal { }

// Open/Close Help
public class OpenUIHelpSignal : Signal { }

public class CloseUIHelpSignal : Signal { }

// Open/Close Info/Side Menu
public class OpenUIInfoSignal : Signal { }

public class CloseUIInfoSignal : Signal { }

public class UpdateUIInfoProjectSignal : Signal<ProjectData> { }

/// <summary>
/// TapPathwayCommand dispatches this with the selected pathway's data just before it opens the info
/// panel.
/// </summary>
public class UpdateUIInfoPathwaySignal : Signal<PathwayData> { }

public class UpdateUIInfoFactSignal : Signal<FunFactData> { }
