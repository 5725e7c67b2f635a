// This project's own stand-in for UnityEngine.Resources (not Unity's code): the assets are those the
// host registered with EngineHost.RegisterResource under their path.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

    public static partial class Resources
    {
        static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>(StringComparer.Ordinal);

        internal static void Register(string path, Object asset)
        {
            if (!assets.TryGetValue(path, out var list)) assets[path] = list = new List<Object>();
            list.Add(asset);
        }
        internal static void Clear() => assets.Clear();

        static IEnumerable<Object> At(string path) => assets.TryGetValue(path, out var list) ? list.Where(a => a) : Enumerable.Empty<Object>();

        public static T Load<T>(string path) where T : Object => At(path).OfType<T>().FirstOrDefault();
        public static T GetBuiltinResource<T>(string path) where T : Object => Load<T>(path);
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
            => EngineHost.LiveObjects().OfType<T>().Concat(assets.Values.SelectMany(l => l).OfType<T>()).Where(a => a).Distinct().ToArray();
        /// <summary>
        /// Unloads nothing and hands back an operation that is already complete, unlike Unity,
        /// which frees unused assets over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
