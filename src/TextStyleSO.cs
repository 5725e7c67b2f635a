/*
 * Asset that holds one floating-text look: font, color or gradient, outline, container size, and
 * scale and alpha curves. It is created from the FloatingText/TextStyle asset menu.
 */
using UnityEngine;
using TMPro;

[CreateAssetMenu(fileName = "TextStyle", menuName = "FloatingText/TextStyle")]
public class TextStyleSO : ScriptableObject
{
    [Header("Font Settings")]
    public TMP_FontAsset fontAsset;
    public bool useGradient = false;
    public Gradient textGradient;
    public bool useCustomContainerSize = false;

    [Header("Text Appearance")]
    public float fontSize = 20f;
    public Color textColor = Color.white;

    [Header("Outline")]
    public bool useOutline = true;
    public float outlineWidth = 0.4f;
    public Color outlineColor = Color.black;

    [Header("Container Settings")]
    public Vector2 containerSizeMultiplier = Vector2.one;
    public Vector2 customContainerSize = new Vector2(200f, 50f);

    /// <summary>
    /// By default scale stays at 1 and alpha fades linearly from 1 to 0 as curve time goes from 0
    /// to 1.
    /// </summary>
    [Header("Animation")]
    public AnimationCurve scaleCurve = AnimationCurve.Linear(0, 1, 1, 1);
    public AnimationCurve alphaCurve = AnimationCurve.Linear(0, 1, 1, 0);
    public float scaleMultiplier = 1f;
}
