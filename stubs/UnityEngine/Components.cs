// Stand-in for the Unity engine: 2D colliders and bodies, camera, renderers, animation, audio and
// particles. Nothing is drawn or played; each remembers what it is told.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal abstract Rect WorldBounds();
        internal Vector2 WorldCenter() { return transform.position; }
        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            var ca = a as CircleCollider2D; var cb = b as CircleCollider2D;
            if (ca != null && cb != null)
                return Vector2.Distance(a.WorldCenter(), b.WorldCenter()) < ca.WorldRadius() + cb.WorldRadius();
            if (ca == null && cb == null) return a.WorldBounds().Overlaps(b.WorldBounds());
            var circle = ca ?? cb; var box = (ca == null ? a : b).WorldBounds();
            var c = circle.WorldCenter();
            var nearest = new Vector2(Mathf.Clamp(c.x, box.xMin, box.xMax), Mathf.Clamp(c.y, box.yMin, box.yMax));
            return Vector2.Distance(c, nearest) < circle.WorldRadius();
        }
        internal T GetComponentInParentNoAdd<T>() where T : Component
        {
            for (var t = transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.Components_) if (c is T found && !c.Destroyed_) return found;
            return null;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = Vector2.one;
        public Vector2 size { get { return m_Size; } set { m_Size = value; } }
        /// <summary>
        /// Builds an axis-aligned box from the lossy scale and the transform position alone, so
        /// rotation and any collider offset are ignored, unlike Unity, whose box collider turns
        /// with its transform and honours its offset.
        /// </summary>
        internal override Rect WorldBounds()
        {
            var s = transform.lossyScale;
            float w = Math.Abs(m_Size.x * s.x), h = Math.Abs(m_Size.y * s.y);
            var c = WorldCenter();
            return new Rect(c.x - w / 2, c.y - h / 2, w, h);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        [SerializeField] float m_Radius = 0.5f;
        internal float WorldRadius() { var s = transform.lossyScale; return m_Radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        internal override Rect WorldBounds()
        {
            var r = WorldRadius(); var c = WorldCenter();
            return new Rect(c.x - r, c.y - r, 2 * r, 2 * r);
        }
    }

    /// <summary>Marks the object that hears its child colliders' trigger contacts.</summary>
    public class Rigidbody2D : Component { }

    public struct Ray { }
    public struct RaycastHit
    {
        public Vector3 point { get; }
    }
    public static class Physics
    {
        // There are no 3D colliders here, so a ray hits nothing.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = default(RaycastHit); return false; }
    }


    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    foreach (var c in g.Components_) if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }
        /// <summary>
        /// Fixed at 5 with no setter, unlike Unity, where the size can be changed.
        /// </summary>
        public float orthographicSize { get; } = 5f;
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(); }
        /// <summary>
        /// Treats the camera as orthographic and unrotated and passes the z of the point through
        /// unchanged, unlike Unity, which for an orthographic camera takes that z as a distance in
        /// front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            var pos = transform.position;
            return new Vector3(pos.x + (p.x / Screen.width * 2 - 1) * w, pos.y + (p.y / Screen.height * 2 - 1) * h, p.z);
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always true here, unlike Unity, where the answer depends on the graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> Floats_ = new Dictionary<string, float>();
        readonly Dictionary<string, Color> Colors_ = new Dictionary<string, Color>();
        public Material(Shader shader) { }
        public void SetFloat(string name, float value) { Floats_[name] = value; }
        public void SetColor(string name, Color value) { Colors_[name] = value; }
    }

    public class Texture : Object { }
    public class RenderTexture : Texture { }

    public static class Graphics
    {
        /// <summary>
        /// Both overloads leave the destination untouched, unlike Unity, which copies the source
        /// into it, through the material when one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class TextMesh : Component
    {
        [SerializeField] string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value; } }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string Name;
        public bool IsName(string name) { return Name == name; }
    }

    /// <summary>Remembers its parameters and the state last played.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> Parameters_ = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public string CurrentState { get; private set; }
        public void Play(string stateName) { CurrentState = stateName; }
        public void SetBool(string name, bool value) { Parameters_[name] = value; }
        public void SetTrigger(string name) { Parameters_[name] = true; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { Name = CurrentState }; }
    }

    public class AudioClip : Object { }
    /// <summary>Plays nothing; remembers the clip.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip c) { }
    }

    /// <summary>Simulates nothing; remembers play, pause and stop.</summary>
    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            internal ParticleSystem Owner;
            public bool enabled { get { return Owner.EmissionEnabled_; } set { Owner.EmissionEnabled_ = value; } }
        }
        internal bool EmissionEnabled_ = true;
        public EmissionModule emission { get { return new EmissionModule { Owner = this }; } }
        public Color startColor { get; set; } = Color.white;
        public bool isPlaying { get; private set; }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; ForChildren(withChildren, p => p.Play(true)); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { isPlaying = false; ForChildren(withChildren, p => p.Pause(true)); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; ForChildren(withChildren, p => p.Stop(true)); }
        public void Clear() { }
        void ForChildren(bool withChildren, Action<ParticleSystem> a)
        {
            if (!withChildren) return;
            foreach (Transform child in transform)
                foreach (var c in child.gameObject.Components_) if (c is ParticleSystem p) a(p);
        }
    }
}
