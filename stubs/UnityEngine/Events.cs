// This project's own stand-in for UnityEngine.Events (not Unity's code): UnityEvent keeps the
// listeners set in the inspector (a target and a method name, copied by Instantiate) and those added
// at run time, and when invoked calls the inspector's first, then the run-time ones, each in order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // A listener set in the inspector: a public method of the target, called by name with the
    // event's arguments when it takes them, or with none. A destroyed target is skipped.
    [Serializable]
    internal sealed class PersistentCall
    {
        public Object target;
        public string methodName;

        internal static MethodInfo Find(Object target, string methodName, int argCount)
        {
            var methods = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == methodName).ToArray();
            return methods.FirstOrDefault(m => m.GetParameters().Length == argCount) ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        internal void Invoke(object[] args)
        {
            if (target == null) return;
            var method = Find(target, methodName, args.Length);
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    [Serializable]
    public abstract partial class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> listeners = new List<Delegate>();
        // The inspector's listeners: serialized, so Instantiate copies them and points a target inside the copy at its copy.
        internal List<PersistentCall> persistentCalls = new List<PersistentCall>();
        protected void Add(Delegate d) { if (d != null) listeners.Add(d); }
        protected void Remove(Delegate d) { int i = listeners.LastIndexOf(d); if (i >= 0) listeners.RemoveAt(i); }
        public void RemoveAllListeners() => listeners.Clear();
        public int GetPersistentEventCount() => persistentCalls.Count;
        protected void Call(object[] args, Action<Delegate> call)
        {
            foreach (var p in persistentCalls.ToArray()) p.Invoke(args);
            foreach (var d in listeners.ToArray()) call(d);
        }
    }

    [Serializable]
    public partial class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() => Call(Array.Empty<object>(), d => ((UnityAction)d)());
    }

    [Serializable]
    public partial class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) => Call(new object[] { arg0 }, d => ((UnityAction<T0>)d)(arg0));
    }
}
