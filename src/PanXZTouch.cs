/*
 * Drives a camera that hovers a fixed height above a target transform, using EasyTouch gestures.
 * Two-finger swipes move the target along the camera's right and forward axes, and two-finger
 * pinches move it up or down. After each move the target is clamped into the limit collider's
 * bounds when a collider is set, and the camera is placed at the target plus a vertical offset. A
 * pinch must first set IsZooming through the pinch-start handler before pinch-in and pinch-out
 * act, and pinch-end clears it.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class PanXZTouch : MonoBehaviour
{
    /// <summary>
    /// Gestures move this target rather than the camera; the camera is then snapped above it.
    /// </summary>
    [Header("Components")]
    public Transform _cameraTarget;
    /// <summary>
    /// Its bounds are copied once in Start, so later moving or resizing the collider does not
    /// change the clamping.
    /// </summary>
    public Collider _limitCollider;

    /// <summary>
    /// A positive initial distance is used as the camera height; zero or less makes the camera
    /// measure its current distance to the target instead.
    /// </summary>
    [Header("Pan Settings")]
    public float _cameraInitialDistance = 50.0f;
    public float _panSpeed = 10.0f;
    public float _zoomSpeed = 20.0f;
    public bool CanZoom = true;
    public bool IsZooming;

    private Vector3 _initialTargetPos;

    /// <summary>
    /// Height of the camera above the target; set only in Start and Reset, since zooming moves the
    /// target instead.
    /// </summary>
    private float _cameraDistance = 100.0f;
    /// <summary>
    /// Always (0, _cameraDistance, 0), so the camera sits straight above the target.
    /// </summary>
    private Vector3 _distanceVector;
    private Bounds _limiterBounds;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps a disabled camera from reacting to
    /// gestures.
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_Pinch += On_PinchStart;
        EasyTouch.On_PinchIn += On_PinchIn;
        EasyTouch.On_PinchOut += On_PinchOut;
        EasyTouch.On_PinchEnd += On_PinchEnd;
    }

    void OnDisable()
    {
        Unsubscribe();
    }

    void OnDestroy()
    {
        // Removing handlers a second time after OnDisable leaves the events unchanged.
        Unsubscribe();
    }

    void Unsubscribe()
    {
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_Pinch -= On_PinchStart;
        EasyTouch.On_PinchIn -= On_PinchIn;
        EasyTouch.On_PinchOut -= On_PinchOut;
        EasyTouch.On_PinchEnd -= On_PinchEnd;
    }

    // Start is called before the first frame update
    void Start()
    {
        EasyTouch.SetEnableTwist(false);
        EasyTouch.SetEnablePinch(true);

        // Recorded so Reset can move the target back here.
        _initialTargetPos = _cameraTarget.position;

        if (_limitCollider != null)
        {
            _limiterBounds = _limitCollider.bounds;
        }

        if (_cameraInitialDistance > 0.0f) _cameraDistance = _cameraInitialDistance;
        else _cameraDistance = Vector3.Distance(transform.position,_cameraTarget.position);

        // Example: with distance 50 and the target at (10, 0, 5), the camera goes to (10, 50, 5).
        _distanceVector = new Vector3(0, _cameraDistance, 0);
        transform.position = _distanceVector + _cameraTarget.position;
    }

    public void UpdateTarget(GameObject newTarget)
    {
        // Only the reference changes; the camera moves on the next pan or zoom, and Reset would
        // move the new target to the start position recorded for the first one.
        _cameraTarget = newTarget.transform;
    }

    public void Reset()
    {
        // Moves the target back, not just the camera; with a non-positive initial distance the
        // height is measured from wherever the camera now is.
        _cameraTarget.position = _initialTargetPos;

        if (_cameraInitialDistance > 0.0f) _cameraDistance = _cameraInitialDistance;
        else _cameraDistance = Vector3.Distance(transform.position, _cameraTarget.position);

        _distanceVector = new Vector3(0, _cameraDistance, 0);
        transform.position = _distanceVector + _cameraTarget.position;
    }

    void On_Swipe(Gesture gesture)
    {
        // Only two-finger swipes pan.
        if (gesture.touchCount == 2)
        {
            Pan(gesture);
        }
    }

    void On_PinchStart(Gesture gesture)
    {
        if (gesture.touchCount == 2 && CanZoom)
        {
            IsZooming = true;
        }
    }

    void On_PinchIn(Gesture gesture)
    {
        // Pinching in zooms out: the target rises and the camera follows it upward.
        if (gesture.touchCount == 2 && IsZooming)
        {
            ZoomOut();
        }
    }

    void On_PinchOut(Gesture gesture)
    {
        if (gesture.touchCount == 2 && IsZooming)
        {
            ZoomIn();
        }
    }

    void On_PinchEnd(Gesture gesture)
    {
        if (gesture.touchCount == 2 && IsZooming)
        {
            IsZooming = false;
        }
    }

    void Pan(Gesture gesture)
    {
        // Both Translates take the camera's world-space axes in world space, whatever the target's
        // rotation.
        _cameraTarget.Translate(transform.right * gesture.deltaPosition.x * Time.deltaTime * _panSpeed, Space.World);
        // Example: with panSpeed 10, deltaTime 0.02 and deltaPosition.y 5, the target moves 1 unit
        // along the camera's forward axis.
        _cameraTarget.Translate(transform.forward * gesture.deltaPosition.y * Time.deltaTime * _panSpeed, Space.World);

        Debug.LogFormat("Transform Forward: {0}", transform.forward);

        if (_limitCollider != null)
        {
            ClampTargetToBounds();   
        }
        // The camera is placed after clamping, so it stays above the allowed target region.
        transform.position = _distanceVector + _cameraTarget.position;
    }

    void ZoomIn()
    {
        // Each event lowers the target by zoomSpeed times deltaTime, e.g. 20 × 0.02 = 0.4 units;
        // the y range of the bounds limits how far zoom goes.
        _cameraTarget.Translate(Vector3.down * _zoomSpeed * Time.deltaTime, Space.World);
        if (_limitCollider != null)
        {
            ClampTargetToBounds();
        }
        // Rebuilt from the unchanged height, so the camera moves by exactly the target's change.
        _distanceVector = new Vector3(0, _cameraDistance, 0);

        transform.position = _distanceVector + _cameraTarget.position;
    }

    void ZoomOut()
    {
        _cameraTarget.Translate(Vector3.up * _zoomSpeed * Time.deltaTime, Space.World);
        if (_limitCollider != null)
        {
            ClampTargetToBounds();
        }
        _distanceVector = new Vector3(0, _cameraDistance, 0);

        transform.position = _distanceVector + _cameraTarget.position;
    }

    void ClampTargetToBounds()
    {
        // Each axis is clamped on its own to the world-space, axis-aligned box copied in Start.
        Vector3 newPos = _cameraTarget.position;
        newPos.x = Mathf.Clamp(newPos.x, _limiterBounds.min.x, _limiterBounds.max.x);
        newPos.y = Mathf.Clamp(newPos.y, _limiterBounds.min.y, _limiterBounds.max.y);
        newPos.z = Mathf.Clamp(newPos.z, _limiterBounds.min.z, _limiterBounds.max.z);
        _cameraTarget.position = newPos;
    }
}
