// This project's own stand-in for the story engine's async types (Naninovel's UniTask family), not
// that package's code. It shares the promise and the frame loop of stubs/UniTask/: an await resumes
// on the engine stand-in's frame loop, on the main thread. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.CompilerServices;
using Cysharp.Threading.Tasks.Triggers;

namespace Naninovel
{
    /// <summary>
    /// Lets engine code await frame waits, delays, conditions and joined tasks, each resuming on
    /// the shared frame loop through the promise the task holds.
    /// </summary>
    public enum PlayerLoopTiming { Update = 8 }

    [AsyncMethodBuilder(typeof(NaninovelTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        internal readonly Promise promise;
        internal UniTask(Promise promise) { this.promise = promise; }

        public static readonly UniTask CompletedTask = default;

        /// <summary>
        /// The timing arguments of Yield, DelayFrame, Delay and WaitUntil are ignored in this stub,
        /// so every wait resumes on the one frame loop, unlike UniTask, which resumes at the player
        /// loop timing it is given.
        /// </summary>
        public static UniTask Yield(PlayerLoopTiming timing = PlayerLoopTiming.Update) => new UniTask(FrameLoop.Frames(1, default));
        public static UniTask Yield(PlayerLoopTiming timing, AsyncToken asyncToken) => new UniTask(FrameLoop.Frames(1, asyncToken.CancellationToken));
        public static UniTask DelayFrame(int delayFrameCount, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => new UniTask(FrameLoop.Frames(delayFrameCount, cancellationToken));
        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => new UniTask(FrameLoop.Delay(millisecondsDelay / 1000f, ignoreTimeScale, cancellationToken));
        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => new UniTask(FrameLoop.Delay((float)delayTimeSpan.TotalSeconds, ignoreTimeScale, cancellationToken));
        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => new UniTask(FrameLoop.Until(predicate, cancellationToken, true));
        public static UniTask WhenAll(IEnumerable<UniTask> tasks) => new UniTask(Promise.FromAll(tasks.Select(t => t.promise)));
        public static IEnumerator ToCoroutine(Func<UniTask> taskFactory) => Promise.Coroutine(() => taskFactory().promise);

        public bool IsCompleted => promise == null || promise.Done;
        public PromiseAwaiter GetAwaiter() => new PromiseAwaiter(promise);

        /// <summary>Runs the action once the task has completed without error.</summary>
        public UniTask ContinueWith(Action continuation) => new UniTask(Promise.Then(promise, continuation));
    }

    [AsyncMethodBuilder(typeof(NaninovelTaskMethodBuilder<>))]
    public readonly partial struct UniTask<T>
    {
        internal readonly Promise<T> promise;
        readonly T value;
        internal UniTask(Promise<T> promise) { this.promise = promise; value = default; }
        internal UniTask(T value) { promise = null; this.value = value; }

        public PromiseAwaiter<T> GetAwaiter() => new PromiseAwaiter<T>(promise, value);

        public UniTask ContinueWith(Action<T> continuation)
        {
            var awaiter = GetAwaiter();
            return new UniTask(Promise.Then(promise, () => continuation(awaiter.GetResult())));
        }
    }

    public static partial class UniTaskExtensions
    {
        public static void Forget(this UniTask task) => task.promise?.Forget();
    }

    public readonly struct NaninovelTaskMethodBuilder
    {
        readonly BuilderCore core;
        NaninovelTaskMethodBuilder(BuilderCore core) { this.core = core; }
        public static NaninovelTaskMethodBuilder Create() => new NaninovelTaskMethodBuilder(new BuilderCore(new Promise()));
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

    public readonly struct NaninovelTaskMethodBuilder<T>
    {
        readonly BuilderCore core;
        NaninovelTaskMethodBuilder(BuilderCore core) { this.core = core; }
        public static NaninovelTaskMethodBuilder<T> Create() => new NaninovelTaskMethodBuilder<T>(new BuilderCore(new Promise<T>()));
        public UniTask<T> Task => new UniTask<T>((Promise<T>)core.promise);
        public void SetResult(T result) => ((Promise<T>)core.promise).SetResult(result);
        public void SetException(Exception exception) => core.promise.Complete(exception);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.OnCompleted(core.Next(ref stateMachine));
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.UnsafeOnCompleted(core.Next(ref stateMachine));
    }
}
