// This project's own stand-in for Unity's Playables and Timeline (not Unity's code): a director's
// time runs with the frame loop (scaled game time) up to its asset's duration, where its wrap mode
// holds, loops or stops it; it raises played and stopped. Tracks animate nothing. See README.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.Timeline;

namespace UnityEngine.Playables
{
    /// <summary>A stopped director reports Paused, as in Unity; its graph is then not valid.</summary>
    public enum PlayState { Paused = 0, Playing = 1 }
    public enum DirectorWrapMode { Hold = 0, Loop = 1, None = 2 }

    public partial struct PlayableGraph
    {
        readonly PlayableDirector owner;
        internal PlayableGraph(PlayableDirector owner) => this.owner = owner;
        public bool IsValid() => owner != null && owner.hasGraph;
    }

    public partial struct Playable
    {
        /// <summary>
        /// The graph and input count are ignored, and a default, empty playable is returned.
        /// Unity's Playable.Create makes a new playable in the given graph with that many inputs.
        /// </summary>
        public static Playable Create(PlayableGraph graph, int inputCount = 0) => new Playable();
    }

    /// <summary>One output of an asset; for a timeline, a track.</summary>
    public partial struct PlayableBinding
    {
        public Object sourceObject { get; internal set; }
    }

    public abstract partial class PlayableAsset : ScriptableObject
    {
        public virtual double duration => 0d;
        public virtual IEnumerable<PlayableBinding> outputs { get { yield break; } }
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    public partial class PlayableDirector : Behaviour
    {
        static readonly HashSet<PlayableDirector> running = new HashSet<PlayableDirector>();

        public PlayableAsset playableAsset;
        public bool playOnAwake = true;
        public DirectorWrapMode extrapolationMode = DirectorWrapMode.Hold;
        [NonSerialized] internal bool hasGraph;
        [NonSerialized] bool wasEnabled;
        [NonSerialized] double clock;
        [NonSerialized] readonly Dictionary<Object, Object> bindings = new Dictionary<Object, Object>();

        public event Action<PlayableDirector> played, stopped;

        public PlayState state { get; private set; }
        public double time { get => clock; set => clock = value; }
        public PlayableGraph playableGraph => new PlayableGraph(this);

        public void Play()
        {
            if (playableAsset == null || !isActiveAndEnabled || state == PlayState.Playing) return;
            hasGraph = true;
            state = PlayState.Playing;
            running.Add(this);
            played?.Invoke(this);
        }

        public void Pause()
        {
            if (!hasGraph || state != PlayState.Playing) return;
            state = PlayState.Paused;
        }

        public void Resume()
        {
            if (!hasGraph || state == PlayState.Playing) return;
            state = PlayState.Playing;
            running.Add(this);
        }

        public void Stop()
        {
            if (!hasGraph) return;
            hasGraph = false;
            state = PlayState.Paused;
            clock = 0d;
            running.Remove(this);
            stopped?.Invoke(this);
        }

        /// <summary>Applies the asset at the current time: nothing is animated here.</summary>
        public void Evaluate() { }
        /// <summary>
        /// This is empty here because nothing is built from the asset. In Unity it rebuilds the
        /// director's graph from its asset.
        /// </summary>
        public void RebuildGraph() { }

        public Object GetGenericBinding(Object key) => key != null && bindings.TryGetValue(key, out var value) ? value : null;
        public void SetGenericBinding(Object key, Object value) { if (key != null) bindings[key] = value; }

        internal override void HostStateChanged()
        {
            bool on = isActiveAndEnabled;
            if (on && !wasEnabled) { wasEnabled = true; if (playOnAwake) Play(); }
            else if (!on && wasEnabled) Stop();
            wasEnabled = on;
        }

        void Advance(double dt)
        {
            if (state != PlayState.Playing) return;
            double end = playableAsset != null ? playableAsset.duration : 0d;
            clock += dt;
            if (clock < end) return;
            if (extrapolationMode == DirectorWrapMode.Loop && end > 0d) clock %= end;
            else if (extrapolationMode == DirectorWrapMode.Hold) clock = end;
            else Stop();
        }

        [ModuleInitializer]
        internal static void Hook()
        {
            EngineHost.Updated += () =>
            {
                foreach (var d in new List<PlayableDirector>(running))
                    if (d.destroyed || d.state != PlayState.Playing) running.Remove(d); else d.Advance(Time.deltaTime);
            };
            EngineHost.Resetting += () => running.Clear();
        }
    }
}

namespace UnityEngine.Timeline
{
    public partial class TrackAsset : Playables.PlayableAsset
    {
        /// <summary>
        /// Any track gets an empty playable, as does the timeline asset below, so no track animates
        /// anything. Unity's track and timeline assets build playables for their clips and mixing.
        /// </summary>
        public override Playables.Playable CreatePlayable(Playables.PlayableGraph graph, GameObject owner) => Playables.Playable.Create(graph);
    }

    public partial class AnimationTrack : TrackAsset { }

    /// <summary>A timeline: its duration and tracks are set by TimelineHost.</summary>
    public partial class TimelineAsset : Playables.PlayableAsset
    {
        internal double length;
        internal readonly List<TrackAsset> tracks = new List<TrackAsset>();

        public override double duration => length;
        public override IEnumerable<Playables.PlayableBinding> outputs
        {
            get { foreach (var t in tracks) yield return new Playables.PlayableBinding { sourceObject = t }; }
        }
        public IEnumerable<TrackAsset> GetOutputTracks() => tracks;
        public override Playables.Playable CreatePlayable(Playables.PlayableGraph graph, GameObject owner) => Playables.Playable.Create(graph);
    }

    /// <summary>The host's part (tests, play) makes timeline assets; Unity has no such class (they are editor assets).</summary>
    public static class TimelineHost
    {
        public static TimelineAsset CreateTimeline(string name, double duration, params TrackAsset[] tracks)
        {
            var asset = ScriptableObject.CreateInstance<TimelineAsset>();
            asset.name = name;
            asset.length = duration;
            asset.tracks.AddRange(tracks);
            return asset;
        }
    }
}
