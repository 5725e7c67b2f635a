// This project's own stand-in for Unity's Animator (not Unity's code): it keeps its parameters, its
// current state and the time spent in it; clips do not play, so nothing moves and no animation
// event fires. The controller (its parameters and states) comes from the host. See README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public partial class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
        internal int nameHash => Animator.StringToHash(name);
    }

    public partial class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    /// <summary>A controller as the editor builds it: its parameters and the states of its base layer, each named as its clip.</summary>
    public partial class RuntimeAnimatorController : Object
    {
        internal AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];
        internal AnimationClip[] states = new AnimationClip[0];
        public AnimationClip[] animationClips => states.Distinct().ToArray();
    }

    public partial struct AnimatorStateInfo
    {
        internal float time;
        internal int shortNameHash;
        public int fullPathHash { get; internal set; }
        public float length { get; internal set; }
        public float normalizedTime => length > 0f ? time / length : 0f;
        public bool IsName(string name) => Animator.StringToHash(name) == shortNameHash || Animator.StringToHash(name) == fullPathHash;
    }

    public partial struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public abstract partial class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public partial class Animator : Behaviour
    {
        static readonly List<Animator> all = new List<Animator>();
        RuntimeAnimatorController controller;
        [NonSerialized] readonly Dictionary<int, object> values = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        [NonSerialized] AnimationClip state;
        [NonSerialized] float stateTime;
        [NonSerialized] bool wasLive;
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }
        public Animator() { all.Add(this); }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Install()
        {
            EngineHost.Updated += () => Advance(AnimatorUpdateMode.Normal, Time.deltaTime);
            EngineHost.Updated += () => Advance(AnimatorUpdateMode.UnscaledTime, Time.unscaledDeltaTime);
            EngineHost.FixedStepped += () => Advance(AnimatorUpdateMode.AnimatePhysics, Time.fixedDeltaTime);
            EngineHost.Resetting += all.Clear;
        }
        static void Advance(AnimatorUpdateMode mode, float dt)
        {
            all.RemoveAll(a => a.destroyed);
            foreach (var a in all.ToArray())
                if (a.updateMode == mode && a.isActiveAndEnabled && !a.gameObject.IsAsset) a.Update(dt);
        }
        /// <summary>Unity rebuilds an animator's state and parameters when it is enabled again.</summary>
        internal override void HostStateChanged()
        {
            bool live = isActiveAndEnabled;
            if (live && !wasLive) Rebind();
            wasLive = live;
        }

        public RuntimeAnimatorController runtimeAnimatorController { get => controller; set { controller = value; Rebind(); } }
        public AnimatorControllerParameter[] parameters => controller == null ? new AnimatorControllerParameter[0] : controller.parameters.Select(p => new AnimatorControllerParameter { name = p.name, type = p.type }).ToArray();
        public int parameterCount => controller?.parameters.Length ?? 0;
        public AnimatorControllerParameter GetParameter(int index) => parameters[index];

        /// <summary>The hash Unity names states and parameters by: the CRC-32 of the name.</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320u & (0u - (crc & 1u)));
            }
            return (int)~crc;
        }

        void Set(int id, object value, string name)
        {
            if (controller == null) return;
            if (!controller.parameters.Any(p => p.nameHash == id)) { Debug.LogWarning($"Parameter '{name ?? "Hash " + id}' does not exist."); return; }
            values[id] = value;
        }
        T Get<T>(int id) => values.TryGetValue(id, out var v) && v is T t ? t : default;
        public void SetBool(string name, bool value) => Set(StringToHash(name), value, name);
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public void SetFloat(string name, float value) => Set(StringToHash(name), value, name);
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public void SetInteger(string name, int value) => Set(StringToHash(name), value, name);
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public void SetTrigger(string name) => Set(StringToHash(name), true, name);
        public void ResetTrigger(string name) => Set(StringToHash(name), false, name);

        AnimationClip FindState(int hash) => controller?.states.FirstOrDefault(s => StringToHash(s.name) == hash || StringToHash("Base Layer." + s.name) == hash);
        public bool HasState(int layerIndex, int stateID) => layerIndex == 0 && FindState(stateID) != null;
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            var next = FindState(stateNameHash);
            if (next == null) { Debug.LogWarning($"Animator.GotoState: State could not be found"); return; }
            if (next != state || !float.IsNegativeInfinity(normalizedTime)) stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * next.length;
            state = next;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => state == null ? new AnimatorStateInfo() : new AnimatorStateInfo
            { time = stateTime, length = state.length, shortNameHash = StringToHash(state.name), fullPathHash = StringToHash("Base Layer." + state.name) };
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => state == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = state, weight = 1f } };
        /// <summary>Only the base layer has states; the weights set are kept (base layer 1, others 0 until set), though nothing blends.</summary>
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => layerWeights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1f : 0f;

        /// <summary>Advances the time spent in the current state.</summary>
        public void Update(float deltaTime) => stateTime += deltaTime * speed;
        /// <summary>Back to the start: parameters and layer weights cleared, the first state, no time spent.</summary>
        public void Rebind()
        {
            values.Clear();
            layerWeights.Clear();
            state = controller?.states.FirstOrDefault();
            stateTime = 0f;
        }

        // No clip moves the root: it stays where the transform is.
        public Vector3 rootPosition => transform.position;
        public Quaternion rootRotation => transform.rotation;
        public Vector3 deltaPosition => Vector3.zero;
        public bool applyRootMotion { get; set; }
        /// <summary>The stand-in's clips carry no root motion, so this adds the zero delta.</summary>
        public void ApplyBuiltinRootMotion() { transform.position += deltaPosition; }
        public Quaternion deltaRotation => Quaternion.identity;
    }

    public static partial class EngineHost
    {
        /// <summary>An animation clip as the editor saves it: its name and length in seconds.</summary>
        public static AnimationClip Clip(string name, float length) => new AnimationClip { name = name, length = length };

        /// <summary>An animator controller as the editor saves it: its parameters and its base-layer states (one per clip; the first is the default).</summary>
        public static RuntimeAnimatorController AnimatorController(string name, AnimatorControllerParameter[] parameters, params AnimationClip[] states)
            => new RuntimeAnimatorController { name = name, parameters = parameters ?? new AnimatorControllerParameter[0], states = states ?? new AnimationClip[0] };
    }
}
