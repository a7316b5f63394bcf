// Stand-in for the Unity engine: the player loop. The host and the tests drive frames through
// Engine.Step/Run; it calls the messages, steps coroutines and invokes, sends 2D trigger
// contacts and destroys objects at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Coroutine> Coroutines_ = new List<Coroutine>();
        static readonly List<InvokeEntry> Invokes_ = new List<InvokeEntry>();
        static readonly List<Object> PendingDestroy_ = new List<Object>();
        static HashSet<long> Overlaps_ = new HashSet<long>();
        static readonly Dictionary<string, MethodInfo> Methods_ = new Dictionary<string, MethodInfo>();

        class InvokeEntry { public MonoBehaviour Owner; public string Name; public float Time; public float Repeat; }

        /// <summary>Forgets every object and timer: a fresh, empty scene at time 0.</summary>
        public static void Reset()
        {
            foreach (var go in Objects) { go.Destroyed_ = true; foreach (var c in go.Components_) c.Destroyed_ = true; }
            Objects.Clear(); Coroutines_.Clear(); Invokes_.Clear(); PendingDestroy_.Clear(); Overlaps_.Clear();
            Time.Reset();
            Resources.Clear();
            Input.Reset();
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.CeilToInt(seconds / FrameTime - 0.001f);
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>One frame: Start, Update, coroutines, invokes, LateUpdate, triggers, destroys.</summary>
        public static void Step()
        {
            // Each frame adds the fixed 0.02 seconds and no FixedUpdate is called, unlike Unity,
            // where frame time varies and physics steps with FixedUpdate run before Update.
            Time.Advance(FrameTime);
            Input.BeginFrame();
            var behaviours = Live();
            foreach (var b in behaviours)
                if (!b.Started_ && b.isActiveAndEnabled && !b.Destroyed_) { b.Started_ = true; Call(b, "Start"); }
            foreach (var b in behaviours)
                if (b.Started_ && b.isActiveAndEnabled && !b.Destroyed_) Call(b, "Update");
            foreach (var c in Coroutines_.ToArray())
                if (!c.Done && Ready(c)) Advance(c);
            Coroutines_.RemoveAll(c => c.Done);
            foreach (var e in Invokes_.ToArray())
            {
                if (!Invokes_.Contains(e) || Time.time + 1e-4f < e.Time) continue;
                if (e.Owner.Destroyed_) { Invokes_.Remove(e); continue; }
                if (e.Repeat > 0) e.Time += e.Repeat; else Invokes_.Remove(e);
                Call(e.Owner, e.Name);
            }
            foreach (var b in behaviours)
                if (b.Started_ && b.isActiveAndEnabled && !b.Destroyed_) Call(b, "LateUpdate");
            // Trigger contacts are found and sent after LateUpdate, so scripts first react in the
            // next frame's Update, unlike Unity, where physics messages come before Update in the
            // same frame.
            Triggers();
            while (PendingDestroy_.Count > 0)
            {
                var d = PendingDestroy_[0];
                PendingDestroy_.RemoveAt(0);
                DestroyNow(d);
            }
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in Objects.ToArray())
                if (go.activeInHierarchy) list.AddRange(go.Components_.OfType<MonoBehaviour>());
            return list;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (Methods_.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            Methods_[key] = m;
            return m;
        }

        internal static void Call(Behaviour b, string name, params object[] args)
        {
            var m = FindMethod(b.GetType(), name);
            if (m == null) return;
            var n = m.GetParameters().Length;
            try
            {
                var result = m.Invoke(b, n == 0 ? null : args.Take(n).ToArray());
                if (result is IEnumerator && b is MonoBehaviour mb && (name == "Start" || name.StartsWith("OnTrigger")))
                    StartCoroutine(mb, (IEnumerator)result, name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Send(GameObject go, string name, object[] args)
        {
            foreach (var b in go.Components_.OfType<MonoBehaviour>().ToArray()) Call(b, name, args ?? new object[0]);
        }

        // ---- lifecycle ----
        internal static Component Attach(GameObject go, Component c)
        {
            c.GameObject_ = go;
            go.Components_.Add(c);
            if (c is Behaviour b && go.activeInHierarchy) Wake(b);
            return c;
        }

        static void Wake(Behaviour b)
        {
            if (!b.Awoken_) { b.Awoken_ = true; Call(b, "Awake"); }
            if (b.enabled && !b.EnabledCalled_ && !b.Destroyed_ && b.gameObject.activeInHierarchy) CallEnable(b);
        }

        internal static void CallEnable(Behaviour b)
        {
            if (!b.Awoken_) { b.Awoken_ = true; Call(b, "Awake"); }
            b.EnabledCalled_ = true;
            Call(b, "OnEnable");
        }

        internal static void CallDisable(Behaviour b)
        {
            if (!b.EnabledCalled_) return;
            b.EnabledCalled_ = false;
            Call(b, "OnDisable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (var b in go.Components_.OfType<Behaviour>().ToArray()) if (go.activeInHierarchy) Wake(b);
            foreach (var child in go.transform.Children_.ToArray())
                if (child.gameObject.ActiveSelf_) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var child in go.transform.Children_.ToArray())
                if (child.gameObject.ActiveSelf_) Deactivate(child.gameObject);
            foreach (var b in go.Components_.OfType<Behaviour>().ToArray())
            {
                if (b is MonoBehaviour mb) StopCoroutine(mb, c => true);
                CallDisable(b);
            }
        }

        internal static void DestroyLater(Object obj)
        {
            PendingDestroy_.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.Destroyed_) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (var child in go.transform.Children_.ToArray()) DestroyTree(child.gameObject);
                DestroyTree(go);
                if (go.transform.parent != null) go.transform.parent.Children_.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is Behaviour b && c.gameObject.activeInHierarchy)
                {
                    if (b is MonoBehaviour mb) StopCoroutine(mb, x => true);
                    CallDisable(b);
                }
                if (c is Behaviour b2 && b2.Awoken_) Call(b2, "OnDestroy");
                c.Destroyed_ = true;
                c.gameObject.Components_.Remove(c);
            }
            else obj.Destroyed_ = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.Children_.ToArray()) DestroyTree(child.gameObject);
            foreach (var c in go.Components_.ToArray())
            {
                if (c is Behaviour b && b.Awoken_) Call(b, "OnDestroy");
                if (c is MonoBehaviour mb) { StopCoroutine(mb, x => true); CancelInvoke(mb, null); }
                c.Destroyed_ = true;
            }
            go.Destroyed_ = true;
            Objects.Remove(go);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { Owner = owner, MethodName = methodName };
            c.Stack.Push(routine);
            Coroutines_.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in Coroutines_.ToArray())
                if (c.Owner == (object)owner && !c.Done && which(c)) { c.Done = true; Coroutines_.Remove(c); }
        }

        static bool Ready(Coroutine c)
        {
            var w = c.Waiting;
            if (w is WaitForSeconds) return Time.time + 1e-4f >= c.WakeTime;
            if (w is Coroutine other) return other.Done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is WWW www) return www.isDone;
            return Time.frameCount >= c.WakeFrame;
        }

        static void Advance(Coroutine c)
        {
            while (!c.Done)
            {
                var top = c.Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (c.Done) return;
                if (!more)
                {
                    c.Stack.Pop();
                    if (c.Stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { c.Stack.Push(nested); continue; }
                c.Waiting = y;
                c.WakeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds ws) c.WakeTime = Time.time + ws.Seconds;
                return;
            }
        }

        static void Finish(Coroutine c) { c.Done = true; Coroutines_.Remove(c); }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
        {
            Invokes_.Add(new InvokeEntry { Owner = owner, Name = name, Time = Time.time + time, Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            Invokes_.RemoveAll(e => e.Owner == (object)owner && (name == null || e.Name == name));
        }

        // ---- 2D triggers ----
        static void Triggers()
        {
            // Any two enabled colliders on different objects count, with no Rigidbody2D or trigger
            // flag needed and no layers checked, unlike Unity, where a trigger contact needs a
            // body and at least one collider marked as a trigger.
            var cols = new List<Collider2D>();
            foreach (var go in Objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (var c in go.Components_) if (c is Collider2D col && col.enabled) cols.Add(col);
            var boxes = cols.Select(c => new { C = c, B = c.WorldBounds() }).OrderBy(x => x.B.xMin).ToArray();
            var now = new HashSet<long>();
            var entered = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length && boxes[j].B.xMin <= boxes[i].B.xMax; j++)
                {
                    var a = boxes[i].C; var b = boxes[j].C;
                    if (a.gameObject == b.gameObject || !Collider2D.Overlap(a, b)) continue;
                    int ia = a.GetInstanceID(), ib = b.GetInstanceID();
                    long key = ((long)Math.Min(ia, ib) << 32) | (uint)Math.Max(ia, ib);
                    now.Add(key);
                    // Only new pairs are reported, through OnTriggerEnter2D alone, and no Stay or
                    // Exit message is sent, unlike Unity, which sends both.
                    if (!Overlaps_.Contains(key)) entered.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            }
            Overlaps_ = now;
            foreach (var pair in entered)
            {
                SendTrigger(pair.Key, pair.Value);
                SendTrigger(pair.Value, pair.Key);
            }
        }

        static void SendTrigger(Collider2D self, Collider2D other)
        {
            // A collider switched off by an earlier contact of this step takes part no more.
            if (self.Destroyed_ || other.Destroyed_ || !self.isActiveAndEnabled || !other.isActiveAndEnabled) return;
            Send(self.gameObject, "OnTriggerEnter2D", new object[] { other });
            var body = self.GetComponentInParentNoAdd<Rigidbody2D>();
            if (body != null && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy)
                Send(body.gameObject, "OnTriggerEnter2D", new object[] { other });
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject go) return CloneTree(go, parent, true);
            if (original is Component c)
            {
                var copy = CloneTree(c.gameObject, parent, true);
                return copy.Components_[c.gameObject.Components_.IndexOf(c)];
            }
            var o = (Object)Activator.CreateInstance(original.GetType(), true);
            o.name = original.name + "(Clone)";
            return o;
        }

        static GameObject CloneTree(GameObject source, Transform parent, bool isRoot)
        {
            var map = new Dictionary<object, object>();
            var created = new List<KeyValuePair<Component, Component>>();
            var root = CopyObjects(source, map, created, true);
            if (parent != null) root.transform.SetParent(parent, false);
            foreach (var pair in created) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            var t = source.transform;
            root.transform.localPosition = t.localPosition;
            root.transform.localRotation = t.localRotation;
            root.transform.localScale = t.localScale;
            root.ActiveSelf_ = source.ActiveSelf_;
            if (root.activeInHierarchy) Activate(root);
            return root;
        }

        static GameObject CopyObjects(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> created, bool isRoot)
        {
            var dst = new GameObject(isRoot ? src.name + "(Clone)" : src.name);
            dst.ActiveSelf_ = isRoot ? false : src.ActiveSelf_;
            dst.tag = src.tag;
            map[src] = dst; map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localEulerAngles = src.transform.localEulerAngles;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.Components_)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.GameObject_ = dst;
                dst.Components_.Add(copy);
                map[c] = copy;
                created.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (var child in src.transform.Children_)
                CopyObjects(child.gameObject, map, created, false).transform.SetParent(dst.transform, false);
            return dst;
        }

        // Copies what Unity serializes: public fields and [SerializeField] ones, not [NonSerialized].
        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            if (v is Array arr)
            {
                var copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map), i);
                return copy;
            }
            var type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) list.Add(CopyValue(item, map));
                return list;
            }
            if (!type.IsValueType && type.GetCustomAttribute<SerializableAttribute>() != null && type.GetConstructor(Type.EmptyTypes) != null && !type.IsGenericType)
            {
                var copy = Activator.CreateInstance(type);
                CopyFields(v, copy, type, map);
                return copy;
            }
            // A public field of a type Unity does not serialize, such as a dictionary, ends up
            // sharing the original's object here, while in Unity the clone keeps its own initial
            // value.
            return v;
        }
    }
}
