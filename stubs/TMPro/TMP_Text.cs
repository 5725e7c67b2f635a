// This project's own stand-in for TextMeshPro (not that package's code): the text component keeps its
// text and values and draws nothing; a font asset keeps its character table; TMP_Dropdown keeps its
// options, holds its value among them and raises onValueChanged only when the value changes, and a
// click or submit opens its list. See README.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public abstract partial class TMP_Text : MaskableGraphic
    {
        [SerializeField] string m_text = "";
        [SerializeField] TMP_FontAsset m_fontAsset;
        [SerializeField] float m_fontSize = 36f;

        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public TMP_FontAsset font { get => m_fontAsset; set => m_fontAsset = value; }
        public float fontSize { get => m_fontSize; set => m_fontSize = value; }
        /// <summary>Builds the text's mesh: nothing is drawn here.</summary>
        public void ForceMeshUpdate() { }
    }

    public partial class TextMeshProUGUI : TMP_Text { }

    [Serializable]
    public partial class TMP_Character
    {
        public uint unicode;
    }

    public partial class TMP_FontAsset : ScriptableObject
    {
        [SerializeField] List<TMP_Character> m_CharacterTable = new List<TMP_Character>();
        public List<TMP_Character> characterTable => m_CharacterTable;
    }

    public partial class TMP_Dropdown : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            public OptionData(string text) { m_Text = text; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();
        bool expanded;

        public DropdownEvent onValueChanged { get => m_OnValueChanged; }
        public bool IsExpanded => expanded;

        /// <summary>Held among the options (0 when there are none).</summary>
        public int value
        {
            get => m_Value;
            set
            {
                int v = Mathf.Clamp(value, 0, Mathf.Max(0, m_Options.Count - 1));
                if (v == m_Value) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public void AddOptions(List<string> options)
        {
            foreach (var o in options) m_Options.Add(new OptionData(o));
        }
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; }
        /// <summary>Shows the chosen option in the caption, which is drawing here.</summary>
        public void RefreshShownValue() { }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) Open();
        }
        public virtual void OnSubmit(BaseEventData eventData) => Open();
        void Open()
        {
            if (IsActive() && IsInteractable()) expanded = true;
        }
    }
}
