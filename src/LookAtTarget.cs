using UnityEngine;

/// <summary>
/// Turns this object to face _target every frame while enabled.
/// </summary>
public class LookAtTarget : MonoBehaviour
{
    public Transform _target;

    void Update()
    {
        if (_target != null)
        {
            transform.LookAt(_target);
        }
    }
}
