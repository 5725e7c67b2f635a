/*
 * Writes a GalleryData to one fixed file under GameSavePaths.SharedSaveRoot with BinaryFormatter
 * and reads it back. Reading goes through GalleryDataBinder, which only resolves GalleryData and
 * List<string>; any other type in the stream throws SerializationException. LoadGalleryData
 * returns null when no file exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class GallerySaveSystem
{
    public static void SaveGalleryData(GalleryData galleryData)
    {
        string path = Path.Combine(GameSavePaths.SharedSaveRoot, "gallerydata.dat");
        BinaryFormatter formatter = new BinaryFormatter();
        // FileMode.Create overwrites or truncates an existing file, so each save replaces the
        // whole file.
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            formatter.Serialize(stream, galleryData);
        }
    }

    public static GalleryData LoadGalleryData()
    {
        string path = Path.Combine(GameSavePaths.SharedSaveRoot, "gallerydata.dat");
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter { Binder = new GalleryDataBinder() };
            using (FileStream stream = new FileStream(path, FileMode.Open))
            {
                // Errors from reading or casting a damaged file are not caught here and reach the
                // caller.
                return (GalleryData)formatter.Deserialize(stream);
            }
        }
        else
        {
            return null;
        }
    }

    public static void DeleteGalleryData()
    {
        string path = Path.Combine(GameSavePaths.SharedSaveRoot, "gallerydata.dat");
        if (File.Exists(path))
        {
            File.Delete(path);
            Debug.Log($"🗑️ Deleted gallery save file at: {path}");
        }
    }

    // Only the types a gallery save file consists of may be read back
    private sealed class GalleryDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(GalleryData).FullName)
            {
                return typeof(GalleryData);
            }
            // The list's type name carries assembly details after the element type, so only this
            // prefix is matched; assemblyName is not checked for either type.
            if (typeName != null && typeName.StartsWith("System.Collections.Generic.List`1[[System.String,", StringComparison.Ordinal))
            {
                return typeof(List<string>);
            }
            throw new SerializationException("Unexpected type in gallery save file: " + typeName);
        }
    }
}
