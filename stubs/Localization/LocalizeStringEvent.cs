// This project's own stand-in for the Localization package's LocalizeStringEvent (not that package's
// code): while enabled it sends its string to OnUpdateString (as the inspector wires it to a text),
// and again on each locale change or RefreshString. See README.
using System;
using UnityEngine.Events;

namespace UnityEngine.Localization.Components
{
    [Serializable]
    public partial class UnityEventString : UnityEvent<string> { }

    public partial class LocalizeStringEvent : MonoBehaviour
    {
        [SerializeField] LocalizedString m_StringReference = new LocalizedString();
        [SerializeField] UnityEventString m_UpdateString = new UnityEventString();
        [NonSerialized] bool listening;

        public UnityEventString OnUpdateString { get => m_UpdateString; }

        public LocalizedString StringReference
        {
            get => m_StringReference;
            set
            {
                if (listening) m_StringReference.StringChanged -= UpdateString;
                m_StringReference = value;
                if (listening) m_StringReference.StringChanged += UpdateString;
            }
        }

        public void RefreshString() => m_StringReference?.RefreshString();

        void UpdateString(string value) => m_UpdateString?.Invoke(value);

        void OnEnable()
        {
            if (m_StringReference == null) return;
            listening = true;
            m_StringReference.StringChanged += UpdateString;
        }

        void OnDisable()
        {
            if (!listening) return;
            listening = false;
            m_StringReference.StringChanged -= UpdateString;
        }
    }
}
