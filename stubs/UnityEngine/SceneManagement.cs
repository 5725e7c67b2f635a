// This project's own stand-in for UnityEngine.SceneManagement (not Unity's code). Scenes are not in
// the repository: a scene is a named set of root objects, and what a scene holds is what the host
// registered for it (EngineHost.SetSceneContent). A load happens at the start of the next frame:
// the single-mode load ends the loaded scenes' objects (but those moved by DontDestroyOnLoad), makes
// the new scene active and raises sceneUnloaded and sceneLoaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }


    internal sealed class SceneData
    {
        static int nextHandle = 1;
        public readonly int handle = nextHandle++;
        public string name;
        public bool isLoaded;
    }

    public partial struct Scene : IEquatable<Scene>
    {
        readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        internal SceneData Data => data;

        public string name => data?.name;
        public bool isLoaded => data != null && data.isLoaded;
        public int handle => data?.handle ?? 0;
        public bool IsValid() => data != null;
        /// <summary>
        /// An invalid scene gives an empty array in this stub, unlike Unity, which throws an
        /// ArgumentException for an invalid scene.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            var d = data;
            if (d == null) return Array.Empty<GameObject>();
            return EngineHost.LiveObjects().OfType<GameObject>().Where(g => !g.IsAsset && g.transform.parent == null && g.sceneData == d).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
        public bool Equals(Scene other) => data == other.data;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    public static partial class SceneManager
    {
        static readonly List<string> buildScenes = new List<string>();
        static readonly List<SceneData> loaded = new List<SceneData>();
        static SceneData active;
        static SceneData dontDestroy;
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;

        internal static SceneData ActiveSceneData => active ?? OpenFirstScene(null).Data;
        internal static SceneData DontDestroyScene => dontDestroy ??= new SceneData { name = "DontDestroyOnLoad", isLoaded = true };

        internal static void SetBuildScenes(string[] names) { buildScenes.Clear(); buildScenes.AddRange(names); }

        internal static Scene OpenFirstScene(string name)
        {
            name ??= buildScenes.FirstOrDefault() ?? "Main";
            active = new SceneData { name = name, isLoaded = true };
            loaded.Add(active);
            Time.LevelLoaded();
            return new Scene(active);
        }

        internal static void ResetScenes()
        {
            loaded.Clear(); pending.Clear();
            active = null; dontDestroy = null;
            buildScenes.Clear();
            sceneLoaded = null; sceneUnloaded = null;
        }

        public static int sceneCount => loaded.Count;
        public static Scene GetActiveScene() => new Scene(ActiveSceneData);
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded || scene.Data == dontDestroy) return false;
            if (scene.Data == active) return true;
            active = scene.Data;
            return true;
        }
        public static Scene GetSceneAt(int index) => new Scene(loaded[index]);
        public static Scene GetSceneByName(string name) => new Scene(loaded.FirstOrDefault(s => s.name == name));

        static string Resolve(string sceneName)
        {
            if (buildScenes.Count == 0) return sceneName;
            var found = buildScenes.FirstOrDefault(n => n == sceneName || n.EndsWith("/" + sceneName));
            if (found == null) Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return found;
        }

        static AsyncOperation Queue(string name, LoadSceneMode mode)
        {
            if (name == null) return null;
            var op = new AsyncOperation();
            pending.Add((name, mode, op));
            return op;
        }

        public static void LoadScene(string sceneName) => Queue(Resolve(sceneName), LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Queue(Resolve(sceneName), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Queue(Resolve(sceneName), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Queue(Resolve(sceneName), mode);

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        /// <summary>
        /// Unlike Unity, which unloads over later frames, this stub destroys the scene's root
        /// objects and raises sceneUnloaded before it returns, and the operation it returns is
        /// already complete.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded || loaded.Count(s => s.isLoaded) <= 1) return null;
            Unload(scene.Data);
            if (active == scene.Data) active = loaded.FirstOrDefault();
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }


        static void Unload(SceneData scene)
        {
            // As in Unity, the scene reads as not loaded while its objects are destroyed.
            scene.isLoaded = false;
            foreach (var root in new Scene(scene).GetRootGameObjects()) EngineHost.DestroyNow(root);
            loaded.Remove(scene);
            sceneUnloaded?.Invoke(new Scene(scene));
        }

        /// <summary>Called by the host at the start of a frame: performs the loads asked for before it.</summary>
        internal static void ProcessPending()
        {
            foreach (var p in pending.ToArray())
            {
                pending.Remove(p);
                var scene = new SceneData { name = p.name, isLoaded = true };
                if (p.mode == LoadSceneMode.Single)
                {
                    foreach (var old in loaded.ToArray()) Unload(old);
                    loaded.Add(scene);
                    active = scene;
                    Time.LevelLoaded();
                    EngineHost.Load(EngineHost.SceneContent(p.name));
                }
                else
                {
                    loaded.Add(scene);
                    var was = active;
                    active = scene;
                    try { EngineHost.Load(EngineHost.SceneContent(p.name)); }
                    finally { active = was; }
                }
                RaiseLoaded(new Scene(scene), p.mode);
                p.op.Complete();
            }
        }

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);
    }

}
