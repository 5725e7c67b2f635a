// This project's own stand-in for Unity's coroutine types and yield instructions (not Unity's code).
// A coroutine runs up to its first yield when started; the frame loop in EngineHost resumes it when
// what it waits on is done. See README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class YieldInstruction { }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal float resumeAt;
        internal bool finished;
        internal int advancedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop()
        {
            finished = true;
            stack.Clear();
            owner?.coroutines.Remove(this);
        }

        /// <summary>Runs the routine until its next yield; records what it waits on.</summary>
        internal void Advance()
        {
            waitingOn = null;
            advancedFrame = Time.frameCount;
            while (!finished && stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, owner); Stop(); return; }
                if (finished) return;
                if (!more) { stack.Pop(); continue; }
                var current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = current;
                if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
            Stop();
        }

        /// <summary>Whether what the routine yielded is done, for the given phase of the frame.</summary>
        internal bool Ready(EngineHost.Phase phase)
        {
            switch (waitingOn)
            {
                case WaitForFixedUpdate _: return phase == EngineHost.Phase.Fixed;
                case WaitForEndOfFrame _: return phase == EngineHost.Phase.EndOfFrame;
                case WaitForSeconds _: return phase == EngineHost.Phase.Update && Time.time >= resumeAt;
                case CustomYieldInstruction c: return phase == EngineHost.Phase.Update && !c.keepWaiting;
                case Coroutine other: return phase == EngineHost.Phase.Update && other.finished;
                case AsyncOperation op: return phase == EngineHost.Phase.Update && op.isDone;
                default: return phase == EngineHost.Phase.Update;
            }
        }
    }

    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }

    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public partial class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0f) until = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < until) return true;
                until = -1f;
                return false;
            }
        }
        public override void Reset() { until = -1f; }
    }

    public sealed partial class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed partial class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    /// <summary>An operation that completes on a later frame (scene loads, unloads).</summary>
    public partial class AsyncOperation : YieldInstruction
    {
        internal Action<AsyncOperation> completedHandlers;
        bool done;
        public bool isDone => done;
        public float progress { get; internal set; }
        public event Action<AsyncOperation> completed
        {
            add { if (done) value(this); else completedHandlers += value; }
            remove { completedHandlers -= value; }
        }
        internal void Complete()
        {
            if (done) return;
            done = true; progress = 1f;
            completedHandlers?.Invoke(this);
        }
    }
}
