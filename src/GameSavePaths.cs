using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Provides centralized, store-agnostic paths for persisting game data so that
/// any platform (Steam, itch.io, or local builds) shares the exact same files.
/// </summary>
public static class GameSavePaths
{
    private const string SharedFolderName = "BravaTec";
    private const string ProtonSharedSubpath = ".local/share/BravaTec";
    private static string _sharedRoot;

    /// <summary>
    /// Root folder where all persistent save data should live. The folder is created
    /// automatically if it does not exist yet. On Linux/Proton builds this maps to
    /// $HOME/.local/share/BravaTec so other launchers can access the same files.
    /// </summary>
    public static string SharedSaveRoot
    {
        get
        {
            // Computed once per process; the directory check and creation also happen only on that
            // first call.
            if (_sharedRoot != null)
            {
                return _sharedRoot;
            }

            if (TryGetProtonSharedRoot(out string protonRoot))
            {
                _sharedRoot = protonRoot;
            }
            else
            {
                // Goes two levels up from persistentDataPath, dropping the company and product
                // folders. For example ".../LocalLow/Co/Game" becomes
                // ".../LocalLow/BravaTec".
                string persistentRoot = Path.GetDirectoryName(Path.GetDirectoryName(Application.persistentDataPath));
                _sharedRoot = Path.Combine(persistentRoot, SharedFolderName);
            }

            if (!Directory.Exists(_sharedRoot))
            {
                Directory.CreateDirectory(_sharedRoot);
            }

            return _sharedRoot;
        }
    }

    private static bool TryGetProtonSharedRoot(out string sharedRoot)
    {
        sharedRoot = null;

        var persistentPath = Application.persistentDataPath ?? string.Empty;
        var normalizedPath = persistentPath.ToLowerInvariant();
        // A Proton prefix is recognised only by these substrings in the lower-cased persistent
        // path.
        if (!normalizedPath.Contains("compatdata") && !normalizedPath.Contains("pfx"))
        {
            return false;
        }

        var homeVar = Environment.GetEnvironmentVariable("HOME");
        if (string.IsNullOrEmpty(homeVar))
        {
            return false;
        }

        var protonSharedUnixPath = homeVar.TrimEnd('/') + "/" + ProtonSharedSubpath;
        sharedRoot = "Z:" + protonSharedUnixPath.Replace('/', '\\');
        return true;
    }
}
