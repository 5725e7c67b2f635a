// This project's own stand-in for Unity's audio (not Unity's code): an AudioSource plays for its
// clip's length in game time; mixer values are kept. Nothing is heard. See README.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>An audio asset: only its length matters here (AudioHost.CreateClip makes one).</summary>
    public partial class AudioClip : Object
    {
        internal float seconds;
        public float length => seconds;
    }

    /// <summary>
    /// Plays its clip over the frame loop: time advances by the frame's real (unscaled) time, as
    /// audio ignores timeScale; at the clip's end it stops, or wraps when loop is set.
    /// One-shots keep isPlaying true until the longest of them ends.
    /// </summary>
    public partial class AudioSource : Behaviour
    {
        static readonly HashSet<AudioSource> sounding = new HashSet<AudioSource>();

        float vol = 1f;
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public float volume { get => vol; set => vol = Mathf.Clamp01(value); }

        [NonSerialized] bool playing, paused, wasEnabled;
        [NonSerialized] float position;
        [NonSerialized] readonly List<float> oneShotsLeft = new List<float>();

        public bool isPlaying => (playing || oneShotsLeft.Count > 0) && !paused && !destroyed;
        public float time
        {
            get => position;
            set => position = clip != null ? Mathf.Clamp(value, 0f, clip.length) : 0f;
        }

        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            if (playing) position = 0f;
            playing = clip != null;
            paused = false;
            if (playing) sounding.Add(this);
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled) return;
            oneShotsLeft.Add(clip.length);
            sounding.Add(this);
        }

        public void Stop()
        {
            playing = paused = false;
            position = 0f;
            oneShotsLeft.Clear();
            sounding.Remove(this);
        }

        public void Pause() { if (playing || oneShotsLeft.Count > 0) paused = true; }
        public void UnPause() => paused = false;

        internal override void HostStateChanged()
        {
            bool on = isActiveAndEnabled;
            if (on && !wasEnabled && playOnAwake && clip != null) { wasEnabled = true; Play(); }
            else if (!on && wasEnabled) Stop();
            wasEnabled = on;
        }

        void Advance(float dt)
        {
            if (paused || AudioListener.pause) return;
            for (int i = oneShotsLeft.Count - 1; i >= 0; i--)
                if ((oneShotsLeft[i] -= dt) <= 0f) oneShotsLeft.RemoveAt(i);
            if (playing)
            {
                float length = clip != null ? clip.length : 0f;
                position += dt;
                if (position >= length)
                {
                    if (loop && length > 0f) position %= length;
                    else { playing = false; position = 0f; }
                }
            }
            if (!playing && oneShotsLeft.Count == 0) sounding.Remove(this);
        }

        [ModuleInitializer]
        internal static void Hook()
        {
            EngineHost.Updated += () =>
            {
                foreach (var s in new List<AudioSource>(sounding))
                    if (s.destroyed) sounding.Remove(s); else s.Advance(Time.unscaledDeltaTime);
            };
            EngineHost.Resetting += () => { sounding.Clear(); AudioListener.pause = false; AudioListener.volume = 1f; };
        }
    }

    /// <summary>The listener's global settings; kept and returned.</summary>
    public partial class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer: its exposed parameters (declared by AudioHost) keep the values set on them.</summary>
    public partial class AudioMixer : Object
    {
        internal readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        /// <summary>False when the mixer exposes no parameter of that name, as in Unity.</summary>
        public bool SetFloat(string name, float value)
        {
            if (name == null || !exposed.ContainsKey(name)) return false;
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name ?? "", out value);
    }

    public partial class AudioMixerGroup : Object { }
}
