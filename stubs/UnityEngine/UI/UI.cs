// Stand-in for Unity UI: Image, Text, Button, Slider, Scrollbar and GridLayoutGroup, holding what the
// game sets and raising their events; nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField]
        private Color _color = Color.white;

        public Color color
        {
            get => _color;
            set => _color = value;
        }
    }

    public class Image : Graphic
    {
        [SerializeField]
        private Sprite _sprite;

        [SerializeField]
        private float _fillAmount = 1f;

        public Sprite sprite
        {
            get => _sprite;
            set => _sprite = value;
        }

        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = Mathf.Clamp01(value);
        }
    }

    public class Text : Graphic
    {
        [SerializeField]
        private string _text = string.Empty;

        public string text
        {
            get => _text;
            // A null text is kept as null in this stub, while Unity's Text stores an empty string
            // for it.
            set => _text = value;
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField]
        private bool _interactable = true;

        public bool interactable
        {
            get => _interactable;
            set => _interactable = value;
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        private ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick => _onClick;
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private float _minValue;

        [SerializeField]
        private float _maxValue = 1f;

        [SerializeField]
        private float _value;

        [SerializeField]
        private SliderEvent _onValueChanged = new SliderEvent();

        /// <summary>
        /// Kept within the slider's range (0 to 1 by default); a change raises onValueChanged.
        /// </summary>
        public float value
        {
            get => _value;
            set
            {
                var next = Mathf.Clamp(value, _minValue, _maxValue);
                if (next == _value)
                {
                    return;
                }

                _value = next;
                _onValueChanged.Invoke(next);
            }
        }

        public SliderEvent onValueChanged => _onValueChanged;
    }

    public class Scrollbar : Selectable
    {
        [SerializeField]
        private float _value;

        public float value
        {
            get => _value;
            // Setting the value clamps it to 0..1 but raises no event, unlike Unity's Scrollbar,
            // which invokes its onValueChanged when the value changes.
            set => _value = Mathf.Clamp01(value);
        }
    }

    public class GridLayoutGroup : UIBehaviour
    {
        [SerializeField]
        private Vector2 _cellSize = new Vector2(100f, 100f);

        [SerializeField]
        private Vector2 _spacing = Vector2.zero;

        public Vector2 cellSize
        {
            get => _cellSize;
            set => _cellSize = value;
        }

        public Vector2 spacing
        {
            get => _spacing;
            set => _spacing = value;
        }
    }
}
