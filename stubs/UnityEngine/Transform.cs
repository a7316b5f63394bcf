// Stand-in for the Unity engine: Transform, the object hierarchy with local and world placement.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> Children_ = new List<Transform>();
        Transform Parent_;
        Vector3 LocalPosition_;
        Quaternion LocalRotation_ = Quaternion.identity;
        Vector3 LocalEuler_;
        Vector3 LocalScale_ = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return Parent_; } }
        public int childCount { get { return Children_.Count; } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == Parent_) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (Parent_ != null) Parent_.Children_.Remove(this);
            Parent_ = p;
            if (p != null) p.Children_.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool nowActive = gameObject.activeInHierarchy;
            if (wasActive && !nowActive) { gameObject.ActiveSelf_ = true; Engine.Deactivate(gameObject); }
            else if (!wasActive && nowActive) Engine.Activate(gameObject);
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Vector3 localPosition { get { return LocalPosition_; } set { LocalPosition_ = value; } }
        public Quaternion localRotation
        {
            get { return LocalRotation_; }
            set { LocalRotation_ = value; LocalEuler_ = value.eulerAngles; }
        }
        public Vector3 localEulerAngles
        {
            get { return LocalEuler_; }
            set { LocalEuler_ = value; LocalRotation_ = Quaternion.Euler(value); }
        }
        public Vector3 localScale { get { return LocalScale_; } set { LocalScale_ = value; } }

        public Vector3 lossyScale
        {
            get { return Parent_ == null ? LocalScale_ : Vector3.Scale(Parent_.lossyScale, LocalScale_); }
        }
        public Quaternion rotation
        {
            get { return Parent_ == null ? LocalRotation_ : Parent_.rotation * LocalRotation_; }
            set { localRotation = Parent_ == null ? value : Quaternion.Inverse(Parent_.rotation) * value; }
        }
        public Vector3 eulerAngles
        {
            get { return Parent_ == null ? LocalEuler_ : rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); if (Parent_ == null) LocalEuler_ = value; }
        }
        public Vector3 position
        {
            get { return Parent_ == null ? LocalPosition_ : Parent_.TransformPoint(LocalPosition_); }
            set { LocalPosition_ = Parent_ == null ? value : Parent_.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(rotation) * (p - position);
            var s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Transform GetChild(int index)
        {
            // Missing scene art: a child asked for past the end is made blank.
            while (Children_.Count <= index) new GameObject("Child" + Children_.Count).transform.SetParent(this, false);
            // Unity throws for an index past the last child instead of adding children.
            return Children_[index];
        }
        public void SetAsFirstSibling()
        {
            if (Parent_ == null) return;
            Parent_.Children_.Remove(this);
            Parent_.Children_.Insert(0, this);
        }

        // Finds a child by slash path; missing scene art is made as blank children on the way.
        public Transform Find(string path)
        {
            // Unity's Find returns null when a part of the path is not there, and does not create
            // children.
            var t = this;
            foreach (var part in path.Split('/'))
            {
                var next = t.Children_.FirstOrDefault(c => c.name == part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(t, false);
                }
                t = next;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }
        internal Transform FindExisting(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.Children_.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return Children_.ToList().GetEnumerator(); }
    }
}
