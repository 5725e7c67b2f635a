// This project's own stand-in for Unity's audio (not Unity's code): an AudioSource plays for its
// clip's length in game time; mixer values are kept. Nothing is heard. See README.
namespace UnityEngine
{
    public partial class AudioClip : Object { }
    public partial class AudioSource : Behaviour { }
}

namespace UnityEngine.Audio
{
    public partial class AudioMixer : Object { }
    public partial class AudioMixerGroup : Object { }
}
