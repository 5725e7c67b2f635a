using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One offscreen pipeline: a dedicated <see cref="Camera"/> plus the Canvas targets that should show its output.
/// </summary>
[Serializable]
public class LayeredObjectsCameraPass
{
    /// <summary>
    /// Sharing a camera between passes is disallowed by the tooltip, since each pass owns its
    /// camera's output.
    /// </summary>
    [Tooltip("Dedicated camera for this pass (e.g. AlphaCam). Each pass must use a different Camera.")]
    public Camera layeredCamera;
    /// <summary>
    /// Null or empty falls back to the shared layer list on LayeredObjectsCamera.
    /// </summary>
    [Tooltip("Layers for this camera only. Leave empty to use the shared Target Layers on LayeredObjectsCamera.")]
    public string[] targetLayersOverride;
    [Tooltip("Canvases that display this pass's render texture.")]
    public List<LayeredObjectsDisplayTarget> displayTargets = new List<LayeredObjectsDisplayTarget>();
}
