/*
 * Serializable pair of string lists that GallerySave copies in and out, and that GallerySaveSystem
 * writes to and reads from its save file.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Data container for saving/loading
[Serializable]
public class GalleryData
{
    [field: SerializeField]
    public List<string> GalleryItems { get; set; }
    [field: SerializeField]
    public List<string> GalleryMenu { get; set; }
    
    // Constructor to initialize lists
    public GalleryData()
    {
        GalleryItems = new List<string>();
        GalleryMenu = new List<string>();
    }
}
