/*
 * Signals to enable or disable the orbit camera, or to move it to a Transform target.
 */
using strange.extensions.signal.impl;

using UnityEngine;

public class EnableCameraSignal : Signal { }

public class DisableCameraSignal : Signal { }

public class MoveCameraToTargetSignal : Signal<Transform> { }
