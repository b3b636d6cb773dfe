using UnityEngine;

/// <summary>
/// Keeps the camera holder's free-camera place so it can be put back after a fixed placement.
/// </summary>
public class CameraTouchControl : MonoBehaviour
{
    private Vector3 _savedPosition;
    private Quaternion _savedRotation = Quaternion.identity;

    public void SaveTransform()
    {
        _savedPosition = transform.position;
        _savedRotation = transform.rotation;
    }

    public void Reset()
    {
        transform.position = _savedPosition;
        transform.rotation = _savedRotation;
    }
}
