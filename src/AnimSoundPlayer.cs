/*
 * Plays audio clips looked up by string key through SoundManager.Instance, with this component's
 * category and volume. There are three ways to trigger a sound. Changing the public soundIndex
 * field (from an animation or the Inspector) is noticed by Update, which compares it to
 * lastSoundIndex. The SoundIndex and CurrentKey properties play at once. Play can also be called
 * directly. Index routes turn the index into that entry's key and then call Play, so every route
 * ends in the same key lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class NamedSound
{
    public string key;
    public AudioClip clip;
}

public class AnimSoundPlayer : MonoBehaviour
{
    [SerializeField] private AudioEnums.SoundCategory soundCategory = AudioEnums.SoundCategory.SFX;
    [SerializeField] private float volume = 1f;
    
    /// <summary>
    /// Play matches entries by key; when keys repeat, the first entry in list order wins.
    /// </summary>
    public List<NamedSound> sounds;
    
    [SerializeField] private string currentKey;
    
    /// <summary>
    /// Each change plays once, and negative values mean silence. Example: going from -1 to 2 plays
    /// sounds[2]. Going back to -1 plays nothing but records -1, so a later 2 plays again.
    /// </summary>
    public int soundIndex = -1;
    
    /// <summary>
    /// Copy of soundIndex from the last check; Update compares against it to detect a change.
    /// </summary>
    private int lastSoundIndex = -1;

    private void Start()
    {
        // Initialize lastSoundIndex to current value so we don't trigger on first frame
        lastSoundIndex = soundIndex;
    }

    private void OnValidate()
    {
        if (Application.isPlaying)
            return;
    }
    
    private void Update()
    {
        // Check if soundIndex changed in the Inspector
        if (soundIndex != lastSoundIndex)
        {
            // Only the value seen at frame time counts: several changes within one frame collapse
            // into one play of the final value.
            HandleSoundIndexChange(soundIndex);
            lastSoundIndex = soundIndex;
        }
    }
    
    private void HandleSoundIndexChange(int newIndex)
    {
        // Play sound for positive indices only
        if (newIndex >= 0 && sounds != null && newIndex < sounds.Count)
        {
            // The index becomes a key and Play looks it up again, so if an earlier entry shares
            // that key, the earlier entry's clip plays.
            Play(sounds[newIndex].key);
        }
        else if (newIndex >= 0) // Non-negative but out of range
        {
            Debug.LogWarning($"[AnimSoundPlayer] Invalid sound index {newIndex}. Sounds count: {sounds?.Count ?? 0}");
        }
    }
    
    public string CurrentKey
    {
        get => currentKey;
        set
        {
            // Only a different, non-empty key is stored and played. Setting the same key again
            // does nothing, and null or empty leaves currentKey as it was.
            if (currentKey != value && !string.IsNullOrEmpty(value))
            {
                currentKey = value;
                Play(currentKey);
            }
        }
    }
    
    public int SoundIndex
    {
        get 
        {
            Debug.Log($"[AnimSoundPlayer] SoundIndex GET called, returning: {soundIndex}");
            return soundIndex;
        }
        set
        {
            Debug.Log($"[AnimSoundPlayer] SoundIndex SET called with: {value} (previous: {soundIndex})");
            Debug.Log($"[AnimSoundPlayer] Sounds list count: {sounds?.Count ?? 0}");
            Debug.Log($"[AnimSoundPlayer] GameObject: {gameObject.name}");
            
            // lastSoundIndex is synced here so Update does not play this change a second time.
            soundIndex = value;
            lastSoundIndex = value;
            
            // Play sound for positive indices only
            if (value >= 0 && sounds != null && value < sounds.Count)
            {
                Debug.Log($"[AnimSoundPlayer] Playing sound at index {value}: {sounds[value].key}");
                Play(sounds[value].key);
            }
            else if (value >= 0) // Non-negative but out of range
            {
                Debug.LogWarning($"[AnimSoundPlayer] Invalid sound index {value}. Sounds count: {sounds?.Count ?? 0}");
            }
            else
            {
                Debug.Log($"[AnimSoundPlayer] SoundIndex set to {value} (negative, not playing)");
            }
        }
    }
    
    public void Play(string key)
    {
        Debug.Log($"[AnimSoundPlayer] Play called with key: '{key}'");
        
        // Find returns the first entry whose key is exactly equal (case-sensitive) or null; the
        // null-conditional then makes clip null, which sends control to the not-found branch.
        var clip = sounds.Find(s => s.key == key)?.clip;
        if (clip != null)
        {
            Debug.Log($"[AnimSoundPlayer] Found clip: {clip.name}");
            
            if (SoundManager.Instance != null)
            {
                Debug.Log($"[AnimSoundPlayer] Calling SoundManager.PlaySound - Category: {soundCategory}, Volume: {volume}");
                // Category and volume are the serialized fields, the same for every clip on this
                // component. A null source is only logged and nothing is retried.
                var audioSource = SoundManager.Instance.PlaySound(clip, soundCategory, volume);
                
                if (audioSource != null)
                {
                    Debug.Log($"[AnimSoundPlayer] SoundManager returned AudioSource: {audioSource.name}");
                }
                else
                {
                    Debug.LogError($"[AnimSoundPlayer] SoundManager.PlaySound returned null! Check if {soundCategory} category is configured.");
                }
            }
            else
            {
                Debug.LogWarning($"[AnimSoundPlayer] SoundManager instance not found!");
            }
        }
        else
        {
            Debug.LogWarning($"[AnimSoundPlayer] Sound '{key}' not found on {gameObject.name}");
            Debug.Log($"[AnimSoundPlayer] Available sounds: {string.Join(", ", sounds.ConvertAll(s => s.key))}");
        }
    }
    
    
    // Context menu item for testing
    [ContextMenu("Test Play First Sound")]
    public void TestPlayFirstSound()
    {
        if (sounds != null && sounds.Count > 0)
        {
            Debug.Log($"[AnimSoundPlayer] Testing first sound...");
            // Goes through Play by key, so it exercises the same lookup as the index and key
            // routes.
            Play(sounds[0].key);
        }
        else
        {
            Debug.LogError($"[AnimSoundPlayer] No sounds configured!");
        }
    }
}
