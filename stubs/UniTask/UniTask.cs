// This project's own stand-in for UniTask (Cysharp.Threading.Tasks), not that package's code. An
// await resumes on the engine stand-in's frame loop, on the main thread: a delay after that much game
// time, Yield and DelayFrame on later frames. The story engine's stand-in (stubs/Naninovel/) shares
// the promise and the frame loop kept here. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using Cysharp.Threading.Tasks.Triggers;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(CompilerServices.UniTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        internal readonly Promise promise;
        internal UniTask(Promise promise) { this.promise = promise; }

        public static readonly UniTask CompletedTask = default;
        public static UniTask Yield() => new UniTask(FrameLoop.Frames(1, default));
        /// <summary>
        /// A count of zero or below still waits one frame, because the frame loop raises it to at
        /// least one. UniTask's DelayFrame throws ArgumentOutOfRangeException for a negative count.
        /// </summary>
        public static UniTask DelayFrame(int delayFrameCount) => new UniTask(FrameLoop.Frames(delayFrameCount, default));
        public static UniTask Delay(int millisecondsDelay) => new UniTask(FrameLoop.Delay(millisecondsDelay / 1000f, false, default));

        /// <summary>
        /// Each awaiter wraps the same promise, so one UniTask can be awaited any number of times,
        /// and each await sees the same completion and error. In UniTask, awaiting a task a second
        /// time after it has been awaited throws InvalidOperationException.
        /// </summary>
        public PromiseAwaiter GetAwaiter() => new PromiseAwaiter(promise);
    }

    [AsyncMethodBuilder(typeof(CompilerServices.UniTaskVoidMethodBuilder))]
    public readonly partial struct UniTaskVoid
    {
        internal readonly Promise promise;
        internal UniTaskVoid(Promise promise) { this.promise = promise; }
        public void Forget() => promise?.Forget();
    }

    public static partial class UniTaskExtensions
    {
        public static void Forget(this UniTask task) => task.promise?.Forget();
    }

    /// <summary>Awaits a promise of the stand-in (a UniTask of either namespace).</summary>
    public readonly struct PromiseAwaiter : ICriticalNotifyCompletion
    {
        readonly Promise promise;
        internal PromiseAwaiter(Promise promise) { this.promise = promise; }
        public bool IsCompleted => promise == null || promise.Done;
        public void GetResult() => promise?.Check();
        public void OnCompleted(Action continuation) => promise.OnCompleted(continuation);
        public void UnsafeOnCompleted(Action continuation) => promise.OnCompleted(continuation);
    }

    public readonly struct PromiseAwaiter<T> : ICriticalNotifyCompletion
    {
        readonly Promise<T> promise;
        readonly T value;
        internal PromiseAwaiter(Promise<T> promise, T value) { this.promise = promise; this.value = value; }
        public bool IsCompleted => promise == null || promise.Done;
        public T GetResult() { if (promise == null) return value; promise.Check(); return promise.Result; }
        public void OnCompleted(Action continuation) => promise.OnCompleted(continuation);
        public void UnsafeOnCompleted(Action continuation) => promise.OnCompleted(continuation);
    }

    /// <summary>The state of one awaitable: done or not, its error, its result, what waits on it.</summary>
    internal class Promise
    {
        List<Action> continuations;
        bool observed, forgotten;
        public bool Done { get; private set; }
        public Exception Error { get; private set; }

        public void OnCompleted(Action continuation)
        {
            observed = true;
            if (Done) continuation();
            else (continuations ??= new List<Action>()).Add(continuation);
        }

        public void Complete(Exception error = null)
        {
            if (Done) return;
            Done = true;
            Error = error;
            var list = continuations;
            continuations = null;
            if (list != null) foreach (var c in list) c();
            if (forgotten) LogError();
        }

        public void Check()
        {
            observed = true;
            if (Error != null) ExceptionDispatchInfo.Capture(Error).Throw();
        }

        /// <summary>Nothing awaits it: an error is logged, as the engine's unobserved-error handler does.</summary>
        public void Forget()
        {
            forgotten = true;
            if (Done) LogError();
        }

        void LogError()
        {
            if (Error != null && !(Error is OperationCanceledException) && !observed) Debug.LogException(Error);
            observed = true;
        }

        public static Promise FromAll(IEnumerable<Promise> all)
        {
            var result = new Promise();
            var pending = new List<Promise>();
            foreach (var p in all) if (p != null) pending.Add(p);
            int left = pending.Count;
            Exception first = null;
            if (left == 0) result.Complete();
            foreach (var p in pending)
                p.OnCompleted(() =>
                {
                    first ??= p.Error;
                    if (--left == 0) result.Complete(first);
                });
            return result;
        }

        /// <summary>A promise of the continuation, run once <paramref name="first"/> completes without error.</summary>
        public static Promise Then(Promise first, Action continuation)
        {
            var result = new Promise();
            void Run()
            {
                if (first?.Error != null) { result.Complete(first.Error); return; }
                try { continuation(); result.Complete(); }
                catch (Exception e) { result.Complete(e); }
            }
            if (first == null) Run(); else first.OnCompleted(Run);
            return result;
        }

        public static IEnumerator Coroutine(Func<Promise> start)
        {
            var p = start() ?? new Promise();
            while (!p.Done) yield return null;
            p.Check();
        }
    }

    internal class Promise<T> : Promise
    {
        public T Result;
        public void SetResult(T result) { Result = result; Complete(); }
    }
}

namespace Cysharp.Threading.Tasks.Triggers
{
    /// <summary>Completes the awaits that wait on the frame loop: checked once a frame, after Update.</summary>
    internal static class FrameLoop
    {
        sealed class Wait
        {
            public Func<bool> ready;
            public Promise promise;
            public int frame;
            public CancellationToken token;
        }

        static readonly List<Wait> waits = new List<Wait>();

        [ModuleInitializer]
        internal static void Hook()
        {
            EngineHost.Updated += Run;
            EngineHost.Resetting += waits.Clear;
        }

        /// <summary>A promise completed on the first frame after this one on which <paramref name="ready"/> holds.</summary>
        public static Promise Until(Func<bool> ready, CancellationToken token, bool checkNow = false)
        {
            var p = new Promise();
            if (checkNow && ready()) p.Complete();
            else waits.Add(new Wait { ready = ready, promise = p, frame = Time.frameCount, token = token });
            return p;
        }

        public static Promise Frames(int count, CancellationToken token)
        {
            int due = Time.frameCount + Math.Max(count, 1);
            return Until(() => Time.frameCount >= due, token);
        }

        public static Promise Delay(float seconds, bool unscaled, CancellationToken token)
        {
            float due = (unscaled ? Time.unscaledTime : Time.time) + seconds;
            return Until(() => (unscaled ? Time.unscaledTime : Time.time) >= due, token);
        }

        static void Run()
        {
            foreach (var w in waits.ToArray())
            {
                if (w.frame >= Time.frameCount || !waits.Contains(w)) continue;
                bool done;
                Exception error = null;
                try
                {
                    w.token.ThrowIfCancellationRequested();
                    done = w.ready();
                }
                catch (Exception e) { done = true; error = e; }
                if (!done) continue;
                waits.Remove(w);
                w.promise.Complete(error);
            }
        }
    }
}

namespace Cysharp.Threading.Tasks.CompilerServices
{
    /// <summary>The part that every async method builder of the stand-in shares: runs the state machine, completes the promise.</summary>
    internal sealed class BuilderCore
    {
        public readonly Promise promise;
        Action next;
        public BuilderCore(Promise promise) { this.promise = promise; }

        public Action Next<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
        {
            if (next == null)
            {
                IAsyncStateMachine boxed = stateMachine;
                next = boxed.MoveNext;
            }
            return next;
        }
    }

    public readonly struct UniTaskMethodBuilder
    {
        readonly BuilderCore core;
        UniTaskMethodBuilder(BuilderCore core) { this.core = core; }
        public static UniTaskMethodBuilder Create() => new UniTaskMethodBuilder(new BuilderCore(new Promise()));
        public UniTask Task => new UniTask(core.promise);
        public void SetResult() => core.promise.Complete();
        public void SetException(Exception exception) => core.promise.Complete(exception);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.OnCompleted(core.Next(ref stateMachine));
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.UnsafeOnCompleted(core.Next(ref stateMachine));
    }

    /// <summary>An async UniTaskVoid method: nothing awaits it, so its error is logged.</summary>
    public readonly struct UniTaskVoidMethodBuilder
    {
        readonly BuilderCore core;
        UniTaskVoidMethodBuilder(BuilderCore core) { this.core = core; }
        public static UniTaskVoidMethodBuilder Create()
        {
            var promise = new Promise();
            promise.Forget();
            return new UniTaskVoidMethodBuilder(new BuilderCore(promise));
        }
        public UniTaskVoid Task => new UniTaskVoid(core.promise);
        public void SetResult() => core.promise.Complete();
        public void SetException(Exception exception) => core.promise.Complete(exception);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.OnCompleted(core.Next(ref stateMachine));
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.UnsafeOnCompleted(core.Next(ref stateMachine));
    }
}
