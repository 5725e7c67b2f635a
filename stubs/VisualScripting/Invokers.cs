// This project's own stand-in for Unity Visual Scripting's invokers (not that package's code): the
// generated AotStubs build them so that ahead-of-time builds keep the operators graphs call.
using System.Reflection;

namespace Unity.VisualScripting
{
    public abstract class InvokerBase
    {
        readonly MethodInfo method;
        protected InvokerBase(MethodInfo method) { this.method = method; }

        // Calls the method the invoker was made for with the given arguments.
        public object Invoke(object target, params object[] args) => method.Invoke(target, args);
    }

    public class StaticFunctionInvoker<TParam0, TResult> : InvokerBase
    {
        public StaticFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class StaticFunctionInvoker<TParam0, TParam1, TResult> : InvokerBase
    {
        public StaticFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }
}

namespace Unity.VisualScripting.FullSerializer
{
    // The AotStubs files import this namespace and use nothing from it; this type only makes it exist.
    internal static class FullSerializerNamespace { }
}
