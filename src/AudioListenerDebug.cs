/*
 * Pressing L flips the AudioListener on this object between enabled and disabled. It then logs the
 * new state and lists each AudioSource that is still playing, by object and clip name.
 */
using UnityEngine;

public class AudioListenerDebug : MonoBehaviour
{
    private AudioListener audioListener;

    void Start()
    {
        audioListener = GetComponent<AudioListener>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            ToggleAudioListener();
        }
    }

    private void ToggleAudioListener()
    {
        audioListener.enabled = !audioListener.enabled;
        Debug.Log("Audio Listener " + (audioListener.enabled ? "Enabled" : "Disabled"));

        // Also check for any playing audio sources
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        foreach (var source in audioSources)
        {
            // Playing state does not depend on the listener, so sources keep playing while it is
            // disabled.
            if (source.isPlaying)
            {
                Debug.Log("Still playing: " + source.gameObject.name + " - " + source.clip.name);
            }
        }
    }
}
