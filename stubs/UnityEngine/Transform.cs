// Stand-in for the Unity engine: the transform hierarchy with real vector and quaternion maths.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (_parent != null) _parent.children.Remove(this);
            _parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
                Engine.MoveToScene(gameObject, newParent.gameObject.scene);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 p = newParent == null ? Vector3.one : newParent.lossyScale;
                _localScale = new Vector3(scale.x / p.x, scale.y / p.y, scale.z / p.z);
            }
            if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !wasActive);
        }

        public Vector3 TransformPoint(Vector3 point) { return rotation * Vector3.Scale(lossyScale, point) + position; }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 s = lossyScale, p = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(direction, Vector3.up);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// These are plain stored values here, while in Unity setting offsetMin or offsetMax
        /// changes the RectTransform's anchoredPosition and sizeDelta.
        /// </summary>
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }
}
