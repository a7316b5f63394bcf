// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems)
// plus Canvas and CanvasGroup. Values written are read back; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> Listeners_ = new List<UnityAction>();
        public void AddListener(UnityAction call) { Listeners_.Add(call); }
        public void RemoveListener(UnityAction call) { Listeners_.Remove(call); }
        public void RemoveAllListeners() { Listeners_.Clear(); }
        public void Invoke() { foreach (var l in Listeners_.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> Listeners_ = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { Listeners_.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Listeners_.Remove(call); }
        public void RemoveAllListeners() { Listeners_.Clear(); }
        public void Invoke(T0 arg) { foreach (var l in Listeners_.ToArray()) l(arg); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class VertexHelper
    {
        public void Clear() { }
    }

    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public Material material { get; set; } = new Material((Shader)null);
        public bool raycastTarget { get; set; } = true;
        protected bool useLegacyMeshGeneration { get; set; }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
        public void SetNativeSize() { }
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { m_Color.a = alpha; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public Type type { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent OnClick_ = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return OnClick_; } set { OnClick_ = value; } }
    }

    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; }
    }

    public abstract class LayoutGroup : UIBehaviour { }
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; }
        public Vector2 spacing { get; set; }
        public int constraintCount { get; set; }
    }
}
