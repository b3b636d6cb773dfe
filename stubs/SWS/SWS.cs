// Stand-in for Simple Waypoint System (not the plug-in itself): a path of waypoints and a mover
// that drives its object along one.
using UnityEngine;

namespace SWS
{
    /// <summary>
    /// Only two loop types exist here; the Simple Waypoint System also offers others, such as
    /// ping-pong.
    /// </summary>
    public enum LoopType { none, loop }

    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints = new Transform[0];

        public Transform GetWaypoint(int index) { return waypoints[index]; }
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float sizeToAdd;
        public bool reverse;
        public LoopType loopType = LoopType.none;
        public float speed = 5f;

        private int _next = -1;

        private Vector3 Point(int index)
        {
            int count = pathContainer.waypoints.Length;
            return pathContainer.GetWaypoint(reverse ? count - 1 - index : index).position + Vector3.up * sizeToAdd;
        }

        public bool IsMoving { get { return _next >= 0; } }

        /// <summary>Places the object at the path's start (its end when reversed) and starts moving.</summary>
        public void StartMove()
        {
            transform.position = Point(0);
            _next = 1;
        }

        void Update()
        {
            if (_next < 0 || pathContainer == null) return;
            float step = speed * Time.deltaTime;
            while (_next >= 0 && step > 0)
            {
                Vector3 target = Point(_next), position = transform.position;
                float distance = Vector3.Distance(position, target);
                if (distance > 1e-4f) transform.LookAt(target);
                transform.position = Vector3.MoveTowards(position, target, step);
                if (distance - step > 1e-4f) return;
                step -= distance;
                if (++_next < pathContainer.waypoints.Length) continue;
                if (loopType == LoopType.none)
                {
                    _next = -1;
                    gameObject.SendMessage("ReachedEnd", null, SendMessageOptions.DontRequireReceiver);
                }
                else StartMove();
            }
        }
    }
}
