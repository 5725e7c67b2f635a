/*
 * Holds the gallery's unlocked item and menu strings in one instance that survives scene loads,
 * and writes them to disk through GallerySaveSystem. Awake makes the first instance the shared
 * Instance and loads the save file into it; later copies destroy their GameObject. Save and
 * SaveMenu add a new, non-empty string and rewrite the whole file at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GallerySave : MonoBehaviour
{
    public static GallerySave Instance { get; private set; }

    [SerializeField]
    private List<string> galleryItems = new List<string>();

    [SerializeField]
    private List<string> galleryMenu = new List<string>();

    /// <summary>
    /// Static, so handlers can attach before any instance exists; only InvokeGalleryDataChanged
    /// raises it, so Save, SaveMenu and DeleteGalleryData do not notify listeners.
    /// </summary>
    public static event Action OnGalleryDataChanged;

    public GalleryData GalleryData
    {
        // Wraps the live lists rather than copies, so the returned object shares them with this
        // instance.
        get => new GalleryData
        {
            GalleryItems = galleryItems,
            GalleryMenu = galleryMenu
        };

        set
        {
            // Null lists from the loaded data become empty, so later Contains and Add calls never
            // meet null.
            galleryItems = value.GalleryItems ?? new List<string>();
            galleryMenu = value.GalleryMenu ?? new List<string>();
        }
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            GalleryData loadedData = GallerySaveSystem.LoadGalleryData();
            if (loadedData != null)
            {
                LoadGame(loadedData);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// loadedData must not be null, because the setter reads its lists directly.
    /// </summary>
    public void LoadGame(GalleryData loadedData)
    {
        GalleryData = loadedData;
    }

    public void SaveGame()
    {
        GallerySaveSystem.SaveGalleryData(GalleryData);
    }

    public void Save(string item)
    {
        if (string.IsNullOrEmpty(item))
        {
            Debug.LogWarning("⚠️ Cannot save empty or null string to gallery.");
            return;
        }
        
        // A duplicate is only logged and skips the file write; only a new item triggers SaveGame.
        if (!galleryItems.Contains(item))
        {
            galleryItems.Add(item);
            SaveGame();
            Debug.Log($"💾 Gallery item saved: {item}");
        }
        else
        {
            Debug.Log($"⚠️ Gallery item already exists: {item}");
        }
    }

    public bool HasItem(string item)
    {
        // Always return true to make all UI elements visible
        return true;
    }
    
    /// <summary>
    /// Returns the live list, so a caller that edits it changes what the next SaveGame writes.
    /// </summary>
    public List<string> GetGalleryItems()
    {
        return galleryItems;
    }

    public void SaveMenu(string item)
    {
        if (string.IsNullOrEmpty(item))
        {
            Debug.LogWarning("⚠️ Cannot save empty or null string to gallery menu.");
            return;
        }
        
        if (!galleryMenu.Contains(item))
        {
            galleryMenu.Add(item);
            SaveGame();
            Debug.Log($"💾 Gallery menu item saved: {item}");
        }
        else
        {
            Debug.Log($"⚠️ Gallery menu item already exists: {item}");
        }
    }

    public bool HasMenuItem(string item)
    {
        // Always return true to make all UI elements visible
        return true;
    }
    
    public List<string> GetGalleryMenu()
    {
        return galleryMenu;
    }

    /// <summary>
    /// Clears the lists in place, so references handed out earlier also read as empty.
    /// </summary>
    public void DeleteGalleryData()
    {
        galleryItems.Clear();
        galleryMenu.Clear();
        GallerySaveSystem.DeleteGalleryData();
        Debug.Log("🗑️ Gallery data has been deleted!");
    }

    /// <summary>
    /// Invokes the OnGalleryDataChanged event to notify subscribers.
    /// </summary>
    public void InvokeGalleryDataChanged()
    {
        OnGalleryDataChanged?.Invoke();
    }
}
