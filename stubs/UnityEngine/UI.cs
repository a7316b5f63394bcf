// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems)
// plus Canvas and CanvasGroup. Values written are read back; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> Listeners_ = new List<UnityAction>();
        public void AddListener(UnityAction call) { Listeners_.Add(call); }
        public void Invoke() { foreach (var l in Listeners_.ToArray()) l(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class VertexHelper
    {
        public void Clear() { }
    }

    public abstract class Graphic : MonoBehaviour
    {
        public Material material { get; } = new Material((Shader)null);
        protected bool useLegacyMeshGeneration { get; set; }
        /// <summary>
        /// This stub never calls OnPopulateMesh, whereas Unity calls it whenever the graphic's mesh
        /// is rebuilt.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
        /// <summary>
        /// SetNativeSize does nothing here, Image included; Unity's Image overrides it to size its
        /// RectTransform to the sprite.
        /// </summary>
        public void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 spacing { get; set; }
    }
}
