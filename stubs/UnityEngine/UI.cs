// Stand-in for Unity's UI (UnityEngine.UI), its event system (UnityEngine.EventSystems) and
// UnityEvent (UnityEngine.Events). UI components keep the values set on them; Button.onClick is a
// working event; the host delivers pointer events by calling the handlers. Written from what the scripts in src/ call; not Unity's own code.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 a, T1 b);
    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction a) => calls.Add(a);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
        internal override UnityEventBase Copy() { var e = (UnityEvent)MemberwiseClone(); e.calls = new List<UnityAction>(calls); return e; }
    }
    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
        public void AddListener(UnityAction<T0, T1> a) => calls.Add(a);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 a, T1 b) { foreach (var c in calls.ToArray()) c(a, b); }
        internal override UnityEventBase Copy() { var e = (UnityEvent<T0, T1>)MemberwiseClone(); e.calls = new List<UnityAction<T0, T1>>(calls); return e; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(Vector2 position) { this.position = position; }
    }
    public abstract class UIBehaviour : MonoBehaviour { }
    /// <summary>The pointer handlers a script overrides; the host calls them as the event system would.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData d) { }
        public virtual void OnPointerUp(PointerEventData d) { }
        public virtual void OnBeginDrag(PointerEventData d) { }
        public virtual void OnDrag(PointerEventData d) { }
        public virtual void OnEndDrag(PointerEventData d) { }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// In this stub fillAmount stores any value, unlike Unity's Image, which clamps it to 0..1.
        /// </summary>
        public float fillAmount = 1f;
    }
    public class RawImage : Graphic { public Rect uvRect = new Rect(0, 0, 1, 1); }
    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public TextAnchor alignment;
    }
    public struct SpriteState { }
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
    }
    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>A click as the event system delivers it: only when the button is active and interactable.</summary>
        public void OnPointerClick(PointerEventData d) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }
    public class Slider : Selectable
    {
        /// <summary>
        /// Changing minValue, maxValue or wholeNumbers here leaves the stored value as it is,
        /// unlike Unity's Slider, whose setters clamp and round it again.
        /// </summary>
        public float minValue = 0f, maxValue = 1f;
        public bool wholeNumbers;
        float v;
        public float value
        {
            get => v;
            // Setting value here raises no onValueChanged event, unlike Unity's Slider.
            set
            {
                v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
            }
        }
    }
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public RectTransform content;
        public MovementType movementType = MovementType.Elastic;
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }
    public class RectTransformUtility { }
}
