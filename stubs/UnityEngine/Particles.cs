// This project's own stand-in for Unity's particle system (not Unity's code): particles are plain.
// The values set on the system and its modules are kept and returned; a played system runs for its
// duration (forever when it loops), particles emitted by Emit live for their start lifetime, and
// nothing moves or is drawn. See README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemStopAction { None = 0, Disable = 1, Destroy = 2, Callback = 3 }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }
    public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Circle = 10 }

    public partial class ParticleSystem : Component
    {
        [Serializable]
        public partial struct MinMaxCurve
        {
            public float constantMin, constantMax;
            public MinMaxCurve(float constant) { constantMin = constantMax = constant; }
            public MinMaxCurve(float min, float max) { constantMin = min; constantMax = max; }
            public float constant { get => constantMax; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        [Serializable]
        public partial struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public partial struct Particle
        {
            internal float emitTime;
            public Vector3 position { get; set; }
            /// <summary>
            /// Unity lets scripts set a particle's velocity. Here it has no setter and always reads
            /// as zero.
            /// </summary>
            public Vector3 velocity { get; }
            public float rotation { get; set; }
            public float startSize { get; set; }
            public float startLifetime { get; set; }
            public float remainingLifetime { get; set; }
            public Color32 startColor { get; set; }
            public uint randomSeed { get; set; }
            public float GetCurrentSize(ParticleSystem system) => startSize;
        }

        // The modules are views of the system's own settings, as in Unity.
        [Serializable]
        public sealed partial class MainModule
        {
            /// <summary>
            /// duration, playOnAwake and maxParticles are fixed at Unity's defaults here, and so is
            /// shape.enabled. Unity lets scripts set all of them.
            /// </summary>
            public float duration { get; } = 5f;
            public bool loop { get; set; } = true;
            public bool playOnAwake { get; } = true;
            public int maxParticles { get; } = 1000;
            public MinMaxCurve startLifetime { get; set; } = 5f;
            public MinMaxCurve startSpeed { get; set; } = 5f;
            public MinMaxCurve startSize { get; set; } = 1f;
            public MinMaxCurve startRotation { get; set; }
            public MinMaxGradient startColor { get; set; } = Color.white;
            public ParticleSystemSimulationSpace simulationSpace { get; set; }
            public ParticleSystemStopAction stopAction { get; set; }
            public bool useUnscaledTime { get; set; }
        }
        [Serializable]
        public sealed partial class EmissionModule
        {
            public MinMaxCurve rateOverTime { get; set; } = 10f;
        }
        [Serializable]
        public sealed partial class ShapeModule
        {
            public bool enabled { get; } = true;
            public ParticleSystemShapeType shapeType { get; set; } = ParticleSystemShapeType.Cone;
            public float radius { get; set; } = 1f;
            public float arc { get; set; } = 360f;
            public Vector3 position { get; set; }
            public Vector3 scale { get; set; } = Vector3.one;
        }
        [Serializable]
        public sealed partial class AxesModule
        {
            public bool enabled { get; set; }
            public MinMaxCurve x { get; set; }
            public MinMaxCurve y { get; set; }
            public MinMaxCurve z { get; set; }
        }

        public MainModule main { get; private set; } = new MainModule();
        public EmissionModule emission { get; private set; } = new EmissionModule();
        public ShapeModule shape { get; private set; } = new ShapeModule();
        public AxesModule velocityOverLifetime { get; private set; } = new AxesModule();
        public AxesModule forceOverLifetime { get; private set; } = new AxesModule();
        public AxesModule rotationOverLifetime { get; private set; } = new AxesModule();

        [NonSerialized] bool playing, wasLive;
        [NonSerialized] float playStart;
        [NonSerialized] List<Particle> particles = new List<Particle>();
        [NonSerialized] uint seeds;

        public bool isPlaying => playing && (main.loop || Time.time - playStart < main.duration);
        int particleCount => Alive().Count();
        IEnumerable<Particle> Alive() => particles.Where(p => Time.time - p.emitTime < p.startLifetime)
            .Select(p => { p.remainingLifetime = p.startLifetime - (Time.time - p.emitTime); return p; });

        internal override void HostStateChanged()
        {
            bool live = !destroyed && gameObject.activeInHierarchy && !gameObject.IsAsset;
            if (live && !wasLive && main.playOnAwake) Play();
            if (!live && wasLive) Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            wasLive = live;
        }

        ParticleSystem[] WithChildren(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        public void Play(bool withChildren = true)
        {
            foreach (var ps in WithChildren(withChildren))
                if (!ps.isPlaying) { ps.playing = true; ps.playStart = Time.time; }
        }
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            foreach (var ps in WithChildren(withChildren))
            {
                ps.playing = false;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) ps.particles.Clear();
            }
        }
        public void Clear(bool withChildren = true)
        {
            foreach (var ps in WithChildren(withChildren)) ps.particles.Clear();
        }
        public bool IsAlive(bool withChildren = true) => WithChildren(withChildren).Any(ps => ps.isPlaying || ps.particleCount > 0);

        /// <summary>Emits particles at the system's position with the main module's start values.</summary>
        public void Emit(int count)
        {
            particles = Alive().ToList();
            // Unity gives each particle a velocity from startSpeed and the shape. It also picks
            // start values between a curve's min and max. Here every particle takes each curve's
            // constant (its max), no velocity, and the same position.
            for (int i = 0; i < count && particles.Count < main.maxParticles; i++)
                particles.Add(new Particle
                {
                    emitTime = Time.time, position = main.simulationSpace == ParticleSystemSimulationSpace.World ? transform.position : Vector3.zero,
                    startLifetime = main.startLifetime.constant, remainingLifetime = main.startLifetime.constant, startSize = main.startSize.constant,
                    rotation = main.startRotation.constant, startColor = main.startColor.color, randomSeed = ++seeds,
                });
        }
        public int GetParticles(Particle[] particles)
        {
            var alive = Alive().ToArray();
            int n = Math.Min(alive.Length, particles.Length);
            Array.Copy(alive, particles, n);
            return n;
        }
        public void SetParticles(Particle[] particles, int size)
        {
            this.particles = particles.Take(size).Select(p => { p.emitTime = Time.time - (p.startLifetime - p.remainingLifetime); return p; }).ToList();
        }
    }

    public static partial class ParticlePhysicsExtensions
    {
        /// <summary>Particles do not move, so they never collide.</summary>
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            return 0;
        }
    }

    public partial class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
    }

    public partial struct ParticleCollisionEvent
    {
        public Vector3 intersection { get; internal set; }
        public Vector3 velocity { get; internal set; }
    }
}
