/*
 * Moves a train along a path of child transforms with DOTween. Each wheel follows its own waypoint
 * array, with the back wheel one waypoint behind the front. The body sits between the wheels and
 * faces the front one. Start reads the waypoints, resets and builds both path tweens. While
 * IsPlaying, Update advances a shared time that wraps at Duration and jumps both tweens to it.
 */
using DG.Tweening;
using UnityEngine;

public class TrainFollowPath : MonoBehaviour
{
    public Transform Path;

    public Vector3[] WaypointsFront;
    public Vector3[] WaypointsBack;

    public int StartWaypoint;

    public float Duration;
    public float CurrentTime;

    public Transform _body;
    public Transform _frontWheel;
    public Transform _backWheel;

    public PathType pathType = PathType.Linear;
    public PathMode pathMode = PathMode.Full3D;
    public int resolution = 10;
    public float _lookAhead = 0.5f;
    public Ease easeMode = Ease.Linear;

    public bool IsClosedPath = true;
    public bool IsPlaying = true;

    // Start is called before the first frame update
    void Start()
    {
        LoadWaypoints();
        Reset();
        DefinePath();
    }

    // Update is called once per frame
    void Update()
    {
        if (IsPlaying)
        {
            UpdatePath();
        }
    }

    void LoadWaypoints()
    {
        Debug.Log("Load Waypoints");
        var numberOfWaypoints = Path.childCount;
        // Each array holds childCount − 1 − StartWaypoint points; e.g. 10 children and
        // StartWaypoint 2 give front points from children 2–8 and back points from children 1–7.
        WaypointsFront = new Vector3[numberOfWaypoints - (1 + StartWaypoint)];
        for (int i = 0; i < numberOfWaypoints - (1 + StartWaypoint); i++)
        {
            WaypointsFront[i] = Path.GetChild(i + StartWaypoint).transform.position;
        }

        WaypointsBack = new Vector3[numberOfWaypoints - (1 + StartWaypoint)];

        for (int i = 0; i < numberOfWaypoints - (1 + StartWaypoint); i++)
        {
            WaypointsBack[i] = Path.GetChild(i + (StartWaypoint - 1)).transform.position;
        }
    }

    public void Reset()
    {
        _frontWheel.position = WaypointsFront[0];
        _backWheel.position = WaypointsBack[0];

        CurrentTime = 0.0f;
        _frontWheel.DOGoto(CurrentTime);
        _backWheel.DOGoto(CurrentTime);
    }

    void DefinePath()
    {
        _frontWheel.DOPath(WaypointsFront, Duration, pathType, pathMode, resolution).SetEase(easeMode).SetOptions(IsClosedPath);
        _backWheel.DOPath(WaypointsBack, Duration, pathType, pathMode, resolution).SetEase(easeMode).SetOptions(IsClosedPath);
    }

    void UpdatePath()
    {
        // Time is driven by hand through DOGoto; e.g. with Duration 10 it climbs by deltaTime to
        // 10 or just past, then snaps to 0 on the next frame.
        if (CurrentTime >= Duration)
        {
            CurrentTime = 0.0f;
        }
        else
        {
            CurrentTime += Time.deltaTime;
        }

        _frontWheel.DOGoto(CurrentTime);
        _backWheel.DOGoto(CurrentTime);

        // Midpoint of the wheels raised one unit; e.g. back (0, 0, 0) and front (4, 0, 2) give (2,
        // 1, 1).
        _body.position = ((_frontWheel.position - _backWheel.position) * 0.5f) + (Vector3.up) + _backWheel.position;
        // The look target is raised by the same unit, so the body stays level when both wheels are
        // at the same height.
        _body.LookAt(_frontWheel.position + Vector3.up);
    }
}
