// Stand-in for UnityEngine.UI.Toggle (plain): isOn; a change calls onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();

        bool m_IsOn = true;

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                // Unity's setter also informs the ToggleGroup and fades the check graphic; this
                // one does neither.
                if (value == m_IsOn) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
