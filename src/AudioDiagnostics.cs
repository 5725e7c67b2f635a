/*
 * Logs a snapshot of the scene's audio setup. It reports whether an AudioListener exists and is
 * enabled, and the enabled, mute and volume state of every AudioSource. It also reports the
 * mixer's "Master Volume" parameter when a mixer is assigned, and the global listener pause and
 * volume. The snapshot runs after each scene load and whenever D is pressed. The object persists
 * across scene changes, so the sceneLoaded subscription keeps firing.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AudioDiagnostics : MonoBehaviour
{
    public AudioMixer mainMixer;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("Scene Loaded: " + scene.name);
        CheckAudioState();
    }

    void CheckAudioState()
    {
        // Check for audio listeners
        AudioListener listener = FindObjectOfType<AudioListener>();
        // With no listener, the null-conditional leaves the Enabled value blank instead of
        // throwing.
        Debug.Log("AudioListener found: " + (listener != null) + ", Enabled: " + listener?.enabled);

        // Check for playing audio sources
        AudioSource[] sources = FindObjectsOfType<AudioSource>();
        Debug.Log("Number of AudioSources: " + sources.Length);

        foreach (AudioSource source in sources)
        {
            Debug.Log($"AudioSource on {source.gameObject.name}: Enabled={source.enabled}, Mute={source.mute}, Volume={source.volume}");
        }

        // Check mixer settings
        if (mainMixer != null)
        {
            mainMixer.GetFloat("Master Volume", out float masterVol);
            Debug.Log($"Master Mixer Volume: {masterVol}");
        }

        // Check global audio properties
        Debug.Log($"Audio Muted: {AudioListener.pause}, Volume: {AudioListener.volume}");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            CheckAudioState();
        }
    }
}
