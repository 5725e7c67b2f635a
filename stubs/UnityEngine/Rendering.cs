// This project's own stand-in for Unity's rendering types (not Unity's code): drawing is plain, the
// values set on these objects are kept and returned; the camera's projection maths is real. See README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, ARGB = 0 }
    public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static partial class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static float ambientIntensity { get; set; }
        static RenderSettings() => Reset();
        // A new scene's settings.
        internal static void Reset()
        {
            fog = false; fogMode = FogMode.ExponentialSquared; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
            fogDensity = 0.01f; fogStartDistance = 0f; fogEndDistance = 300f; ambientIntensity = 1f;
        }
    }


    public static partial class GeometryUtility
    {
        /// <summary>The camera's six frustum planes (left, right, bottom, top, near, far), facing inwards.</summary>
        public static void CalculateFrustumPlanes(Camera camera, Plane[] planes)
        {
            var near = new Vector3[4];
            var far = new Vector3[4];
            camera.CalculateFrustumCorners(new Rect(0f, 0f, 1f, 1f), camera.nearClipPlane, Camera.MonoOrStereoscopicEye.Mono, near);
            camera.CalculateFrustumCorners(new Rect(0f, 0f, 1f, 1f), camera.farClipPlane, Camera.MonoOrStereoscopicEye.Mono, far);
            for (int i = 0; i < 4; i++) { near[i] = camera.transform.TransformPoint(near[i]); far[i] = camera.transform.TransformPoint(far[i]); }
            var center = (near[0] + near[2] + far[0] + far[2]) * 0.25f;
            Plane Through(Vector3 a, Vector3 b, Vector3 c)
            {
                var n = Vector3.Cross(b - a, c - a).normalized;
                return new Plane(Vector3.Dot(n, center - a) < 0f ? -n : n, a);
            }
            planes[0] = Through(near[0], near[1], far[0]);
            planes[1] = Through(near[3], near[2], far[3]);
            planes[2] = Through(near[0], near[3], far[0]);
            planes[3] = Through(near[1], near[2], far[1]);
            planes[4] = Through(near[0], near[1], near[2]);
            planes[5] = Through(far[0], far[1], far[2]);
        }
        /// <summary>Whether the box is at least partly on the inner side of every plane.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (var p in planes)
            {
                var e = bounds.extents;
                var far = bounds.center + new Vector3(p.normal.x >= 0f ? e.x : -e.x, p.normal.y >= 0f ? e.y : -e.y, p.normal.z >= 0f ? e.z : -e.z);
                if (p.GetDistanceToPoint(far) < 0f) return false;
            }
            return true;
        }
    }

    public static partial class EngineHost
    {
        /// <summary>A sprite as imported art gives it: a texture of the size in pixels, the pivot at its centre.</summary>
        public static Sprite CreateSprite(string name, int width, int height, float pixelsPerUnit = 100f) => new Sprite
        {
            name = name, texture = new Texture2D(width, height), rect = new Rect(0f, 0f, width, height),
            pivot = new Vector2(width, height) * 0.5f, pixelsPerUnit = pixelsPerUnit,
        };
    }

    public partial class Sprite : Object
    {
        internal Rect rect;
        internal Vector2 pivot;
        internal float pixelsPerUnit = 100f;
        public Texture2D texture { get; internal set; }
        /// <summary>The sprite's extent in its own units: its rectangle over pixels per unit, around its pivot.</summary>
        public Bounds bounds
        {
            get
            {
                var size = new Vector2(rect.width, rect.height) / pixelsPerUnit;
                var center = (new Vector2(rect.width, rect.height) * 0.5f - pivot) / pixelsPerUnit;
                return new Bounds(center, size);
            }
        }
    }

    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        /// <summary>Every shader is there and runs: no device is asked.</summary>
        public bool isSupported => true;
        /// <summary>The shader of that name (one object per name).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            // Any name, known or not, gets a shader here, created on first lookup. Unity instead
            // returns null for a name it has no shader for.
            if (!found.TryGetValue(name, out var s) || s == null) found[name] = s = new Shader { name = name };
            return s;
        }
        /// <summary>A property name's id: the same name gives the same id.</summary>
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Install() => EngineHost.Resetting += () => { found.Clear(); SortingLayer.names.RemoveRange(1, SortingLayer.names.Count - 1); RenderSettings.Reset(); };
    }

    public partial class Material : Object
    {
        [NonSerialized] Dictionary<int, object> values = new Dictionary<int, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            values = new Dictionary<int, object>(source.values);
            keywords = new HashSet<string>(source.keywords);
        }

        public Color color { get => Get<Color>(Shader.PropertyToID("_Color")); set => SetColor("_Color", value); }
        public Texture mainTexture { get => Get<Texture>(Shader.PropertyToID("_MainTex")); set => values[Shader.PropertyToID("_MainTex")] = value; }
        T Get<T>(int id) => values.TryGetValue(id, out var v) && v is T t ? t : default;
        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => values[nameID] = value;
        public void SetInt(string name, int value) => SetFloat(name, value);
        public void SetColor(string name, Color value) => SetColor(Shader.PropertyToID(name), value);
        public void SetColor(int nameID, Color value) => values[nameID] = value;
        public void SetVector(int nameID, Vector4 value) => values[nameID] = value;
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
    }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public partial class Texture2D : Texture
    {
        /// <summary>
        /// These calls keep no pixels and do nothing. In Unity, SetPixel and SetPixels change the
        /// texture's data and Apply uploads it.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
        public void SetPixels(Color[] colors) { }
        public void Apply() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// The format and mip-chain arguments are dropped, so the texture only records its size.
        /// Unity creates the texture in that format, with mipmaps if asked.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
        /// <summary>The stand-in renders nothing, so there are no pixels to read.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
    }

    public enum TextureFormat { RGBA32 = 4 }

    public partial class RenderTexture : Texture
    {
        public RenderTextureFormat format { get; set; }
        public int depth { get; set; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width; this.height = height; this.depth = depth; this.format = format;
        }
        public void Release() { }
        public static RenderTexture active { get; set; }
        /// <summary>
        /// Each call makes a new texture, unlike Unity, which keeps a pool and may hand back an
        /// earlier released temporary of matching size and format. ReleaseTemporary here frees
        /// nothing, since Release is empty.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => new RenderTexture(width, height, depthBuffer, format);
        public static void ReleaseTemporary(RenderTexture temp) => temp.Release();
    }

    public static partial class Graphics
    {
        /// <summary>
        /// Both Blit overloads do nothing: dest keeps no copy of source and the material never
        /// runs. Unity draws source into dest through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static partial class SortingLayer
    {
        internal static readonly List<string> names = new List<string> { "Default" };
        /// <summary>"Default" is 0; any other layer name gets its own id.</summary>
        public static int NameToID(string name)
        {
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }
        internal static string IDToName(int id) => id >= 0 && id < names.Count ? names[id] : "";
    }

    public partial class Renderer : Component
    {
        [NonSerialized] Material instance;
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public int sortingLayerID { get => SortingLayer.NameToID(sortingLayerName); set => sortingLayerName = SortingLayer.IDToName(value); }
        public virtual Material sharedMaterial { get; set; }
        /// <summary>This renderer's own copy of its shared material, made on first use (as Unity does).</summary>
        public Material material
        {
            get
            {
                if (instance == null || instance != sharedMaterial)
                    sharedMaterial = instance = sharedMaterial != null ? new Material(sharedMaterial) : null;
                return instance;
            }
            set { sharedMaterial = instance = value; }
        }
        /// <summary>Nothing is drawn: a renderer without a shape of its own covers its position.</summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public partial class SpriteRenderer : Renderer
    {
        [NonSerialized] Material defaultMaterial;
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        Vector2? drawSize;
        /// <summary>The drawn size in the tiled and sliced modes: the sprite's until set.</summary>
        public Vector2 size { get => drawSize ?? (sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero); set => drawSize = value; }
        /// <summary>A new sprite renderer draws with the default sprite material.</summary>
        public override Material sharedMaterial
        {
            get => base.sharedMaterial ?? (defaultMaterial ??= new Material(Shader.Find("Sprites/Default")));
            set => base.sharedMaterial = value;
        }
        /// <summary>The sprite's bounds (or the drawn size) carried through the object's transform.</summary>
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return base.bounds;
                var local = sprite.bounds;
                if (drawMode != SpriteDrawMode.Simple) local.size = new Vector3(size.x, size.y, 0f);
                var b = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 4; i++)
                    b.Encapsulate(transform.TransformPoint(local.center + Vector3.Scale(local.extents, new Vector3(i % 2 * 2 - 1, i / 2 * 2 - 1, 0f))));
                return b;
            }
        }
    }

    public partial class MeshRenderer : Renderer { }

    public partial class SpriteMask : Renderer { }

    public partial class LineRenderer : Renderer
    {
        Vector3[] positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public Gradient colorGradient { get; set; } = new Gradient();
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, Math.Max(0, value)); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public partial class Camera : Behaviour
    {
        public enum MonoOrStereoscopicEye { Left = 0, Right = 1, Mono = 2 }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => EngineHost.LiveObjects().OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && !c.gameObject.IsAsset && c.CompareTag("MainCamera"));
        /// <summary>The camera rendering now: none, as nothing is rendered.</summary>
        public static Camera current => null;

        // The camera draws to the whole screen.
        Rect pixelRect => new Rect(0f, 0f, Screen.width, Screen.height);
        /// <summary>Width over height of the camera's part of the screen.</summary>
        public float aspect { get => pixelRect.height > 0f ? pixelRect.width / pixelRect.height : 1f; }

        public void CopyFrom(Camera other)
        {
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; fieldOfView = other.fieldOfView;
            nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; depth = other.depth; cullingMask = other.cullingMask;
            clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; targetTexture = other.targetTexture;
            depthTextureMode = other.depthTextureMode;
            // Only camera settings and the transform are copied. Unity's CopyFrom also sets this
            // camera's game object layer to the other camera's.
            transform.SetPositionAndRotation(other.transform.position, other.transform.rotation);
        }

        // Half the view's height at a distance along the view direction.
        float HalfHeight(float distance) => orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        /// <summary>A viewport point (0..1 across the view, z the distance along the view) in camera space.</summary>
        Vector3 ViewportToLocal(Vector3 v)
        {
            float h = HalfHeight(v.z);
            return new Vector3((v.x - 0.5f) * 2f * h * aspect, (v.y - 0.5f) * 2f * h, v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position + transform.rotation * ViewportToLocal(position);
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            if (h == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / (2f * h * aspect) + 0.5f, local.y / (2f * h) + 0.5f, local.z);
        }
        /// <summary>
        /// Screen coordinates always span the whole screen here, even with a targetTexture set. In
        /// Unity they follow the camera's pixel rect, which depends on its viewport rect and on the
        /// target texture's size.
        /// </summary>
        Vector3 ScreenToViewport(Vector3 p) => new Vector3((p.x - pixelRect.x) / pixelRect.width, (p.y - pixelRect.y) / pixelRect.height, p.z);
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewport(position));
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = WorldToViewportPoint(position);
            return new Vector3(pixelRect.x + v.x * pixelRect.width, pixelRect.y + v.y * pixelRect.height, v.z);
        }
        public Ray ViewportPointToRay(Vector3 position)
        {
            var origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
        }
        /// <summary>The corners (bottom-left, top-left, top-right, bottom-right) of a viewport rectangle at a distance, in camera space.</summary>
        public void CalculateFrustumCorners(Rect viewport, float z, MonoOrStereoscopicEye eye, Vector3[] outCorners)
        {
            // The eye argument is ignored, so Left and Right give the same corners as Mono. Unity
            // uses the per-eye stereo projection for those eyes.
            outCorners[0] = ViewportToLocal(new Vector3(viewport.xMin, viewport.yMin, z));
            outCorners[1] = ViewportToLocal(new Vector3(viewport.xMin, viewport.yMax, z));
            outCorners[2] = ViewportToLocal(new Vector3(viewport.xMax, viewport.yMax, z));
            outCorners[3] = ViewportToLocal(new Vector3(viewport.xMax, viewport.yMin, z));
        }
    }
}
