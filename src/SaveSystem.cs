/*
 * Stores a PlayerData object as JSON in playerdata.dat under GameSavePaths.SharedSaveRoot. Loading
 * returns null when the file is missing or JsonUtility throws ArgumentException. Deleting removes
 * the file, the shared settings file through SettingsSaver, and every PlayerPrefs key.
 */
using System;
using System.IO;
using UnityEngine;

public static class SaveSystem
{
    private static string SavePath => Path.Combine(GameSavePaths.SharedSaveRoot, "playerdata.dat");

    public static void SavePlayerData(PlayerData playerData)
    {
        string path = SavePath;
        string json = JsonUtility.ToJson(playerData);

        // FileMode.Create truncates an existing file, so each save replaces the whole previous
        // contents.
        using (StreamWriter writer = new StreamWriter(new FileStream(path, FileMode.Create)))
        {
            writer.Write(json);
        }
    }

    public static PlayerData LoadPlayerData()
    {
        string path = SavePath;

        if (File.Exists(path))
        {
            string json;
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open)))
            {
                json = reader.ReadToEnd();
            }

            // Only ArgumentException from parsing is caught; an IOException while reading the file
            // still propagates to the caller.
            try
            {
                return JsonUtility.FromJson<PlayerData>(json);
            }
            catch (ArgumentException)
            {
                Debug.LogError("Save file could not be read in " + path);
                return null;
            }
        }
        else
        {
            Debug.LogError("Save file not found in " + path);
            return null;
        }
    }
    
    public static void DeletePlayerData()
    {
        string path = SavePath;

        if (File.Exists(path))
        {
            File.Delete(path);
            Debug.Log("🗑️ Deleted save file at: " + path);
        }

        SettingsSaver.DeleteSharedSettingsFile();
        
        // DeleteAll also removes the SafeMode key read elsewhere; Save writes the cleared prefs to
        // disk immediately.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
}
