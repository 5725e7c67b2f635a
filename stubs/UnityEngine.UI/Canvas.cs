// This project's own stand-in for Unity's UI module types in UnityEngine (not Unity's code):
// RectTransform keeps its anchors, pivot, size and anchored position and computes its rect and corners
// from them and its parents; Canvas and CanvasGroup keep their values (a CanvasGroup's interactable
// rules the Selectables under it); nothing is drawn. See README.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public partial class RectTransform : Transform
    {
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f), m_Pivot = new Vector2(0.5f, 0.5f);

        // Setting an anchor or the pivot keeps the anchored position, as the inspector does.
        public Vector2 anchorMin { get => m_AnchorMin; set { var p = anchoredPosition; m_AnchorMin = value; anchoredPosition = p; } }
        public Vector2 anchorMax { get => m_AnchorMax; set { var p = anchoredPosition; m_AnchorMax = value; anchoredPosition = p; } }
        public Vector2 pivot { get => m_Pivot; set { var p = anchoredPosition; m_Pivot = value; anchoredPosition = p; } }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }

        /// <summary>The pivot's place relative to the anchors' reference point in the parent's rect.</summary>
        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference();
            set { var r = AnchorReference(); localPosition = new Vector3(r.x + value.x, r.y + value.y, localPosition.z); }
        }

        Vector2 AnchorReference()
        {
            if (!(parent is RectTransform p)) return Vector2.zero;
            var pr = p.rect;
            return new Vector2(pr.x + pr.width * Mathf.LerpUnclamped(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x),
                pr.y + pr.height * Mathf.LerpUnclamped(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
        }

        public Rect rect
        {
            get
            {
                var size = m_SizeDelta;
                if (parent is RectTransform p) size += Vector2.Scale(p.rect.size, m_AnchorMax - m_AnchorMin);
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot);
            set { var d = value - offsetMin; m_SizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - m_Pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot);
            set { var d = value - offsetMax; m_SizeDelta += d; anchoredPosition += Vector2.Scale(d, m_Pivot); }
        }

        internal IEnumerable<Vector3> WorldCorners()
        {
            var r = rect;
            yield return TransformPoint(new Vector3(r.xMin, r.yMin));
            yield return TransformPoint(new Vector3(r.xMin, r.yMax));
            yield return TransformPoint(new Vector3(r.xMax, r.yMax));
            yield return TransformPoint(new Vector3(r.xMax, r.yMin));
        }
    }

    public static partial class RectTransformUtility
    {
        /// <summary>Whether a screen point falls in the rect (an overlay canvas: screen and world coordinates are one).</summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (rect == null) return false;
            return rect.rect.Contains((Vector2)rect.InverseTransformPoint(screenPoint));
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var bounds = new Bounds();
            bool first = true;
            foreach (var rt in child.GetComponentsInChildren<RectTransform>())
            {
                foreach (var c in rt.WorldCorners())
                {
                    var p = root.InverseTransformPoint(c);
                    if (first) { bounds = new Bounds(p, Vector3.zero); first = false; }
                    else bounds.Encapsulate(p);
                }
            }
            return bounds;
        }
    }

    /// <summary>A canvas object is a UI object: adding a Canvas gives it a RectTransform.</summary>
    [RequireComponent(typeof(RectTransform))]
    public partial class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool overrideSorting { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        /// <summary>Layout is plain here, so there is nothing to bring up to date.</summary>
        public static void ForceUpdateCanvases() { }
    }

    public partial class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;

        /// <summary>Whether the enabled groups on this object and above it let a Selectable on it be used.</summary>
        internal static bool AllowInteraction(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                    if (g.enabled && !g.interactable) return false;
            return true;
        }
    }
}
