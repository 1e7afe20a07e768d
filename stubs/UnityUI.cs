// Stand-in for UnityEngine.UI, UnityEngine.Events and TextMeshPro: the widgets keep their values;
// nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent : ICloneable
    {
        List<UnityAction> ouvintes = new List<UnityAction>();
        public void AddListener(UnityAction call) => ouvintes.Add(call);
        public void Invoke() { foreach (var o in ouvintes.ToArray()) o(); }
        public object Clone() { var c = (UnityEvent)MemberwiseClone(); c.ouvintes = new List<UnityAction>(ouvintes); return c; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class RawImage : Graphic
    {
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        bool ligado;
        ToggleGroup grupo;

        /// <summary>Turning a toggle on turns the others of its group off.</summary>
        public bool isOn
        {
            get => ligado;
            // No onValueChanged is raised here, unlike Unity's Toggle.
            set
            {
                ligado = value;
                if (value && grupo != null)
                    foreach (var outro in grupo.toggles) if (outro != this) outro.ligado = false;
            }
        }

        public ToggleGroup group
        {
            // Adds to the new group without leaving an earlier one, and has no getter, unlike
            // Unity.
            set { grupo = value; grupo.toggles.Add(this); }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Unclamped and silent, unlike Unity's Slider, which clamps to minValue..maxValue and
        /// raises onValueChanged.
        /// </summary>
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class CanvasScaler : Behaviour { }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class TextMeshPro : TMP_Text { }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public List<OptionData> options = new List<OptionData>();
        public int value;
    }
}
