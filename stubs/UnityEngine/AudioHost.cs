// This project's own host for the audio stand-in (not Unity's code). Unity has no such class: in
// Unity clips and mixers are assets made in the editor; here the host's part (tests, play) makes them.
using UnityEngine.Audio;

namespace UnityEngine
{
    public static class AudioHost
    {
        /// <summary>A clip asset of the given length in seconds.</summary>
        public static AudioClip CreateClip(string name, float seconds) => new AudioClip { name = name, seconds = seconds };

        /// <summary>A mixer asset exposing the given parameters, each at its start value.</summary>
        public static AudioMixer CreateMixer(string name, params (string parameter, float value)[] exposed)
        {
            var mixer = new AudioMixer { name = name };
            foreach (var (parameter, value) in exposed) mixer.exposed[parameter] = value;
            return mixer;
        }

        /// <summary>A group of a mixer, as a source's output.</summary>
        public static AudioMixerGroup CreateGroup(string name) => new AudioMixerGroup { name = name };
    }
}
