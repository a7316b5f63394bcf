// Stand-in for the Unity engine (UnityEngine.dll): Object, GameObject, Component, Behaviour and
// MonoBehaviour, with the lifecycle the game relies on. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int NextId_;
        internal bool Destroyed_;
        readonly int Id_ = ++NextId_;
        string Name_;

        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return Name_; }
        internal virtual void SetName(string value) { Name_ = value; }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return Id_; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        // A destroyed object equals null, as in Unity.
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Destroyed_; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && IsNull(this)); }
        public override int GetHashCode() { return Id_; }

        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            Engine.DestroyLater(obj);
        }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        /// <summary>
        /// Empty body: nothing happens here, whereas in Unity the object survives the next scene
        /// load instead of being destroyed with the scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) return go;
                var c = go.Components_.FirstOrDefault(x => type.IsInstanceOfType(x));
                if (c != null) return c;
            }
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Components_).OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
    }

    public enum HideFlags { HideAndDontSave = 61 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components_ = new List<Component>();
        internal bool ActiveSelf_ = true;
        internal bool IsAsset_;
        Transform Transform_;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            Transform_ = new Transform();
            Transform_.GameObject_ = this;
            Components_.Add(Transform_);
            Engine.Objects.Add(this);
        }

        // A prefab placeholder: outside the scene, never awake.
        internal static GameObject Asset(string name)
        {
            var g = new GameObject(name);
            Engine.Objects.Remove(g);
            g.IsAsset_ = true;
            return g;
        }

        public Transform transform { get { return Transform_; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; }
        public bool activeSelf { get { return ActiveSelf_; } }
        public bool activeInHierarchy
        {
            get
            {
                if (Destroyed_) return false;
                for (var t = Transform_; t != null; t = t.parent)
                    if (!t.gameObject.ActiveSelf_ || t.gameObject.IsAsset_) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (Destroyed_ || ActiveSelf_ == value) return;
            bool parentActive = Transform_.parent == null || Transform_.parent.gameObject.activeInHierarchy;
            if (!value && parentActive) Engine.Deactivate(this);
            ActiveSelf_ = value;
            if (value && parentActive) Engine.Activate(this);
        }

        /// <summary>
        /// Only compares strings, so a tag that was never defined just gives false here, whereas
        /// Unity reports the tag as not defined.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            return Engine.Attach(this, c);
        }

        // Scene art is missing here: asking for a component that can be made adds a blank one.
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            var c = Components_.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.Destroyed_);
            // Unity's GetComponent returns null when no such component is attached. This stub
            // returns null only for an abstract, interface or non-Component type, or one with no
            // parameterless constructor; any other type missing from the object gets a fresh one
            // attached.
            if (c != null || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return c;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            return AddComponent(type);
        }
        public T[] GetComponents<T>() { return Components_.Where(x => !x.Destroyed_).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            Collect(transform, includeInactive, result);
            return result.ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            Collect(transform, includeInactive, result);
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            result.AddRange(t.gameObject.GetComponents<T>());
            foreach (var child in t.Children_.ToArray()) Collect(child, includeInactive, result);
        }

        public void SendMessage(string method) { Engine.Send(this, method, null); }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.Trim('/').Split('/');
                foreach (var root in Engine.Objects.Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy).ToArray())
                {
                    var t = parts.Length == 1 ? root.transform : root.transform.FindExisting(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        /// <summary>
        /// Any string is accepted and matched as-is, so an undefined tag gives an empty array here,
        /// whereas Unity rejects a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject GameObject_;

        public GameObject gameObject { get { return GameObject_; } }
        public Transform transform { get { return GameObject_ == null ? null : GameObject_.transform; } }
        internal override string GetName() { return GameObject_ == null ? null : GameObject_.name; }
        internal override void SetName(string value) { GameObject_.name = value; }
        /// <summary>
        /// Same plain string comparison as GameObject.CompareTag, with no check that the tag is
        /// defined.
        /// </summary>
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(List<T> result) { gameObject.GetComponentsInChildren(false, result); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool Awoken_, Started_, EnabledCalled_;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy)
                {
                    if (value) Engine.CallEnable(this); else Engine.CallDisable(this);
                }
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started"); return null; }
            var args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutine(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, c => c.MethodName == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutine(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal float WakeTime;
        internal int WakeFrame;
        internal bool Done;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName, int order) { }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
