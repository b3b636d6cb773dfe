/*
 * Rotates this object in place from one-finger EasyTouch swipes, with an optional idle
 * auto-rotation. Swipes add to the pitch and yaw in _x and _y and rebuild the rotation from them,
 * clamping pitch when asked. While HasAutoRotate is set, Update counts idle time after a swipe
 * ends and, once past _waitTime, starts a coroutine that spins the yaw. A new swipe or disabling
 * the object stops the spin. IsRotating is true both while spinning and during a swipe, so the
 * timer only runs when neither is happening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class SimpleMouseLook : MonoBehaviour
{
    public Transform _camHolder;

    [Header("Rotation Settings")]
    public float _rotationSpeed = 5.0f;
    public float _manualRotation = 5.0f;
    /// <summary>
    /// Local position that the Reset overloads return the object to.
    /// </summary>
    private Vector3 _camOrigin = new Vector3(0, 0, 0);

    [Header("Rotation Settings")]
    public Vector3 _camRotation;

    /// <summary>
    /// When set, swipes wrap pitch by at most one turn and clamp it into [_minAngleX, _maxAngleX].
    /// </summary>
    public bool IsXCampled = false;
    public float _maxAngleX = 90f;
    public float _minAngleX = 0f;

    [Header("Automatic Rotation")]
    public float _waitTime = 2.0f;
    /// <summary>
    /// Idle seconds since the last swipe end or reset, compared with _waitTime every frame.
    /// </summary>
    public float _timer = 0.0f;
    public bool IsRotating = false;
    public bool HasAutoRotate = false;

    /// <summary>
    /// Accumulated pitch (_x) and yaw (_y) in degrees; Rotate rebuilds the whole rotation from
    /// them.
    /// </summary>
    private float _x;
    private float _y;

    void OnEnable()
    {
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    void OnDisable()
    {
        Unsubscribe();

        // Stopping here keeps the auto-rotate coroutine from resuming when the object is enabled
        // again; the reset timer lets the idle wait start it anew.
        StopAutoRotate();
        ResetTimer();
    }

    void OnDestoy()
    {
        Unsubscribe();
    }

    private void Unsubscribe()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    void Start()
    {

    }

    void Update()
    {
        if (HasAutoRotate)
        {
            if (!IsRotating)
            {
                // Example: with _waitTime 2 at 60 fps the timer passes 2 after about 121 frames,
                // and the next frame starts auto-rotation.
                if (_timer <= _waitTime)
                {
                    _timer += Time.deltaTime;
                }
                else
                {
                    StartAutoRotate();
                }
            }
        }
    }

    public void Reset()
    {
        // After the identity rotation both Euler angles are zero, so _x and _y restart at 0.
        transform.localPosition = _camOrigin;
        transform.rotation = Quaternion.identity;
        _y = transform.eulerAngles.x;
        _x = transform.eulerAngles.y;

        Rotate(_x, _y);

        ResetTimer();
    }

    public void Reset(Quaternion newRotation)
    {
        transform.localPosition = _camOrigin;
        transform.rotation = Quaternion.identity;
        transform.rotation = newRotation;
        _y = transform.eulerAngles.y;
        _x = transform.eulerAngles.x;

        Rotate(_x, _y);
        ResetTimer();
    }

    public void Reset(float x, float y)
    {
        transform.localPosition = _camOrigin;
        transform.rotation = Quaternion.identity;
        _y = x;
        _x = y;

        Rotate(_x, _y);
        ResetTimer();
    }

    void Rotate(float x, float y)
    {
        // Roll is always zero, so the horizon never tilts.
        Quaternion rotation = Quaternion.Euler(x, y, 0);
        transform.rotation = rotation;
    }

    void UpdateCamHolder(float y)
    {
        Quaternion rotation = Quaternion.Euler(0, y, 0);
        _camHolder.rotation = rotation;
    }

    public void StartAutoRotate()
    {
        IsRotating = true;
        // Update calls this only while IsRotating is false, and setting it here stops Update from
        // starting a second copy.
        StartCoroutine("AutoRotateRoutine");
    }

    public void StopAutoRotate()
    {
        // Stops the spin but leaves IsRotating alone; callers set or clear it themselves.
        StopCoroutine("AutoRotateRoutine");
    }

    private void ResetTimer()
    {
        IsRotating = false;
        _timer = 0.0f;
    }

    void On_SwipeStart(Gesture gesture)
    {
        if (gesture.touchCount == 1)
        {
            // Stops any spin and holds the idle timer while the finger is down.
            StopAutoRotate();
            IsRotating = true;
        }
    }

    void On_Swipe(Gesture gesture)
    {
        if (gesture.touchCount == 1)
        {
            // Example: deltaPosition.x 10 at speed 5 and deltaTime 0.02 lowers yaw by 1 degree.
            _y -= gesture.deltaPosition.x * _rotationSpeed * Time.deltaTime;
            _x += gesture.deltaPosition.y * _rotationSpeed * Time.deltaTime;
            

            if (IsXCampled)
            {
                _x = ClampAngle(_x, _minAngleX, _maxAngleX);
            }

            Rotate(_x, _y);
        }
    }

    void On_SwipeEnd(Gesture gesture)
    {
        if (gesture.touchCount == 1)
        {
            // Ending a swipe restarts the idle countdown from zero.
            ResetTimer();
        }
    }

    float ClampAngle(float angle, float min, float max)
    {
        // With min 0 and max 90, an angle of 400 becomes 40, and −30 clamps to 0.
        if (angle < -360)
        {
            angle += 360;
        }

        if (angle > 360)
        {
            angle -= 360;
        }

        return Mathf.Clamp(angle, min, max);
    }

    private IEnumerator AutoRotateRoutine()
    {
        // The spin levels the pitch to zero and then only advances the yaw.
        _x = 0f;
        for (; ; )
        {
            _y += _rotationSpeed * Time.deltaTime;
            _x -= 0 * _rotationSpeed * Time.deltaTime;

            // Wrapping keeps the yaw between 0 and 360 while the spin keeps adding to it.
            if (_y > 360)
            {
                _y -= 360;
            }
            else if (_y < 0f)
            {
                _y += 360;
            }

            Rotate(_x, _y);
            yield return null;
        }
    }
}
