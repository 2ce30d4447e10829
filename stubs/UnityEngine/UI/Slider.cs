// Stand-in for UnityEngine.UI.Slider (plain): a value kept between 0 and maxValue; a change calls onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// fillRect is never resized here; Unity's Slider updates it on each value change.
        /// </summary>
        public RectTransform fillRect;

        float m_MinValue = 0f;
        float m_MaxValue = 1f;
        float m_Value = 0f;

        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
        public float value { get { return m_Value; } set { Set(value); } }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (v == m_Value) return;
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }
}
