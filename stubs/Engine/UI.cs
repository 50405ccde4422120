// Stand-in for Unity's UGUI (UnityEngine.UI, .Events, .EventSystems) and canvas types: widgets that hold their state.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal UnityEventBase Copy() => (UnityEventBase)MemberwiseClone();
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls = new List<UnityAction>(calls) { call };
        public void RemoveListener(UnityAction call) => calls = calls.FindAll(c => c != call);
        public void RemoveAllListeners() => calls = new List<UnityAction>();
        public void Invoke() => calls.ForEach(c => EngineHost.Safe(() => c()));
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls = new List<UnityAction<T0>>(calls) { call };
        public void RemoveListener(UnityAction<T0> call) => calls = calls.FindAll(c => c != call);
        public void Invoke(T0 arg0) => calls.ForEach(c => EngineHost.Safe(() => c(arg0)));
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Material material { get; set; }
        public virtual Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Image : MaskableGraphic
    {
        float _fill = 1;
        public Sprite sprite { get; set; }
        public float fillAmount { get => _fill; set => _fill = Math.Clamp(value, 0, 1); }
        public virtual void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        float _value, _max = 1;
        public float minValue { get; set; }
        public UnityEvent<float> onValueChanged { get; set; } = new UnityEvent<float>();
        public float maxValue { get => _max; set { _max = value; this.value = _value; } }

        public float value
        {
            get => _value;
            set
            {
                var v = Math.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        bool _on = true;
        public UnityEvent<bool> onValueChanged { get; set; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => _on;
            set
            {
                if (value == _on) return;
                _on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : UIBehaviour { }

    public class ContentSizeFitter : UIBehaviour
    {
        public virtual void SetLayoutVertical() { }
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public class CanvasScaler : UIBehaviour { }
}

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public RenderMode renderMode { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => worldPoint;
    }
}
