/*
 * Drives the camera rig. It saves and restores the look rotation around a panorama, moves the
 * holder to a pathway target with touch control turned off, and shows or hides the holder.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class CameraView : View
{
    public GameObject _cameraHolder;
    public GameObject _camera;

    private CameraTouchControl _cameraTouchControl;
    private SimpleMouseLook _simpleMouseLook;

    private Quaternion _camOldRotation;

    internal void init()
    {
        _cameraTouchControl = _cameraHolder.GetComponent<CameraTouchControl>();
        _simpleMouseLook = _camera.GetComponent<SimpleMouseLook>();
    }

    public void OnEnterPanorama()
    {
        // OnExitPanorama restores this value, so an exit without an earlier enter resets to
        // whatever rotation was stored last.
        _camOldRotation = _camera.transform.localRotation;
    }

    public void OnExitPanorama()
    {
        _simpleMouseLook.Reset(_camOldRotation);
    }

    public void OnMoveCameraToTarget(Transform target)
    {
        if (target == null)
        {
            _cameraTouchControl.enabled = true;

            _cameraTouchControl.Reset();
        }
        else
        {
            // The transform is saved before touch control is disabled and the holder moves, so the
            // stored state is the one from before the jump.
            _cameraTouchControl.SaveTransform();

            _cameraTouchControl.enabled = false;
            _cameraHolder.transform.position = target.position;
            _simpleMouseLook.Reset(target.localRotation);
        }
    }

    public void OnEnableCamera()
    {
        _cameraHolder.SetActive(true);
    }

    public void OnDisableCamera()
    {
        _cameraHolder.SetActive(false);
    }
}
