/*
 * Serializable settings record for one Canvas that shows a pass's output. LayeredObjectsCameraPass
 * keeps a list of these per camera. The class holds only references and sorting options, with no
 * behavior of its own, so any code that reads these fields decides how they are applied.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Canvas (and optional RawImage) that plays back output from a <see cref="LayeredObjectsCamera"/> pass.
/// </summary>
[Serializable]
public class LayeredObjectsDisplayTarget
{
    [Tooltip("Canvas root (e.g. RenderTextureCanvas). Required.")]
    public Canvas canvas;
    [Tooltip("Optional. Uses Canvas root CanvasGroup if null.")]
    public CanvasGroup canvasGroup;
    [Tooltip("Optional. Full-screen RawImage; created as a child of Canvas if null.")]
    public RawImage rawImage;
    [Tooltip("Canvas.sortingOrder when Apply Sorting Order is enabled.")]
    public int sortingOrder;
    [Tooltip("Sorting layer name (Project Settings → Tags and Layers → Sorting Layers). Empty = do not change.")]
    public string sortingLayerName = "";
    [Tooltip("If true, assigns sortingOrder to the Canvas.")]
    public bool applySortingOrder = true;
}
