/*
 * Keeps a TextMeshPro object's RectTransform in step with its text by forcing a mesh update and
 * then an immediate layout rebuild, either on enable or when called.
 */
using UnityEngine;
using UnityEngine.UI;        // LayoutRebuilder
using TMPro;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(TextMeshProUGUI))]
public class TMPAutoSizeRect : MonoBehaviour
{
    [SerializeField] private bool refreshOnEnable = true;

    RectTransform _rect;
    TextMeshProUGUI _tmp;

    void Awake()
    {
        _rect = GetComponent<RectTransform>();
        _tmp  = GetComponent<TextMeshProUGUI>();
    }

    void OnEnable()
    {
        if (refreshOnEnable) RefreshSize();
    }

    /// <summary>Call after you change .text at runtime.</summary>
    public void RefreshSize()
    {
        if (_tmp == null) _tmp = GetComponent<TextMeshProUGUI>();
        if (_tmp == null) return;

        // The mesh is regenerated first so the layout rebuild measures the current text.
        _tmp.ForceMeshUpdate();
        LayoutRebuilder.ForceRebuildLayoutImmediate(_rect);
    }
}
