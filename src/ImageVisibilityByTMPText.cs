/*
 * Polls the assigned TMP text every frame and enables this GameObject's Image only while the text
 * has a non-whitespace character. It writes Image.enabled only when that result changes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enables the Image on this GameObject only when the assigned TMP text is non-empty (null/empty/whitespace hides it).
/// </summary>
[RequireComponent(typeof(Image))]
public class ImageVisibilityByTMPText : MonoBehaviour
{
    [SerializeField, Tooltip("When this has no text, the Image on this GameObject will be hidden.")]
    private TMP_Text targetText;

    private Image _image;
    /// <summary>
    /// Starts true, so text present on the first check leaves the Image's scene-set enabled state
    /// untouched.
    /// </summary>
    private bool _lastHadText = true;

    private void Awake()
    {
        _image = GetComponent<Image>();
    }

    private void OnEnable()
    {
        RefreshVisibility();
    }

    private void Update()
    {
        RefreshVisibility();
    }

    private void RefreshVisibility()
    {
        if (_image == null || targetText == null)
        {
            return;
        }

        bool hasText = !string.IsNullOrWhiteSpace(targetText.text);
        if (hasText == _lastHadText)
        {
            return;
        }

        _lastHadText = hasText;
        _image.enabled = hasText;
    }
}
