/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators, plus matching
 * StaticFunctionInvoker generic instantiations, referenced in code for each listed component type,
 * so Unity Visual Scripting can call them in ahead-of-time builds that cannot create code at
 * runtime. Every method follows one pattern: declare default (null) UnityEngine.Object locals,
 * apply the operator directly, then build a StaticFunctionInvoker closed over the operator's
 * parameter and result types and call two of its Invoke overloads. No method reads or writes
 * shared state, none depends on another or on call order, and each result is thrown away.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    [Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// In this file PoisonExplosionBehaviour gets only the equality and inequality stubs, with
        /// no implicit bool stub. The prefix names a component, but the body refers only to
        /// UnityEngine.Object, whose operators derived components inherit. [Preserve] stops Unity's
        /// code stripping from removing the method even though no code in this file calls it.
        /// </summary>
        [Preserve]
        public static void PoisonExplosionBehaviour_op_Equality()
        {
            // default for a reference type is null, so both operands are null. Their values never
            // matter; only the operator and the types named need to appear in code.
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            // Unity's overloaded == treats two null references as equal, so this evaluates to
            // true. The discard is needed because a bare comparison is not a valid C# statement.
            _ = a == b;

            // Casting null to MethodInfo picks the constructor overload that takes a MethodInfo.
            // The three type arguments mirror the operator's signature: two Object operands and a
            // bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            // The leading null fills the target slot, which a static member does not use; a and b
            // fill the two typed parameter slots, so the strongly typed Invoke overload of this
            // closed type is referenced.
            invoker.Invoke(null, a, b);
            // Binds to a different Invoke overload than the call above, so both overloads of the
            // same closed invoker type are referenced. The return value is discarded.
            invoker.Invoke(null);
        }

        /// <summary>
        /// op_Inequality is a separate operator method from op_Equality, so it needs its own stub
        /// even though the body only swaps the operator.
        /// </summary>
        [Preserve]
        public static void PoisonExplosionBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            // With both operands null, Unity's != gives false, the negation of the equality case.
            _ = a != b;

            // The closed invoker type matches the equality stub. Across the pair, only the
            // operator referenced on the line above differs.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// op_Implicit here is UnityEngine.Object's conversion to bool, which backs checks such as
        /// if (component) on any component that inherits it.
        /// </summary>
        [Preserve]
        public static void ShadowAssaultBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The explicit cast runs that user-defined conversion. For this null operand it
            // returns false, and Unity also returns false for an object that has been destroyed.
            // As with the comparisons, the discard makes the expression a legal statement.
            _ = (bool)a;

            // Only two type arguments are needed: the single Object parameter and the bool result
            // of the conversion.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            // a is the only typed argument after the null target, matching the one-parameter
            // conversion.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This body matches every other equality stub in the class. The component prefix only
        /// makes the method name unique.
        /// </summary>
        [Preserve]
        public static void ShadowAssaultBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            // The operator binds at compile time to the overload declared on UnityEngine.Object,
            // because both locals are typed as UnityEngine.Object rather than as the component.
            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Removing or renaming this stub leaves the others unaffected, since the stubs share no
        /// fields or calls.
        /// </summary>
        [Preserve]
        public static void ShadowAssaultBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// To cover another component, copy one of these three stubs under a new prefixed name. The
        /// body can stay unchanged because the operators resolve on UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void ShadowAssaultController_op_Implicit()
        {
            UnityEngine.Object a = default;
            // A null UnityEngine.Object converts to false here, just as a null
            // ShadowAssaultBehaviour does in the stub above.
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The name must stay unique across every part of the partial AotStubs class, not just this
        /// file, because all parts merge into one type.
        /// </summary>
        [Preserve]
        public static void ShadowAssaultController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Both operands are the same null value, so the expression cannot tell equal from unequal
        /// inputs. That does not matter, because the result is never used.
        /// </summary>
        [Preserve]
        public static void ShadowAssaultController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Like every stub here, this public static method takes no arguments and returns nothing,
        /// so a call would have no effect outside its own locals.
        /// </summary>
        [Preserve]
        public static void ShadowBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            // This is the same closed invoker type as in the other implicit stubs, so its
            // reference is repeated with the same type arguments each time.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void ShadowBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void ShadowBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Same three-stub set as the components above: conversion to bool, then equality, then
        /// inequality.
        /// </summary>
        [Preserve]
        public static void DartHammerBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            // If UnityEngine.Object's conversion signature changed, these type arguments would no
            // longer match it. Every implicit stub would then need the same edit.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void DartHammerBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void DartHammerBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This begins the rope-related names. The bodies are unchanged, since the type in the
        /// prefix never appears in the code.
        /// </summary>
        [Preserve]
        public static void RopeDartBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeDartBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            // Two nulls compare equal under Unity's ==, so this evaluates to true, the same as
            // every other equality stub.
            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeDartBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// RopeDartBehaviourE is used as it stands. Its stubs match those of RopeDartBehaviour,
        /// because neither body names the component.
        /// </summary>
        [Preserve]
        public static void RopeDartBehaviourE_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeDartBehaviourE_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeDartBehaviourE_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The implicit, equality and inequality order repeats for RopeDartController. The order is
        /// for reading only; nothing depends on it.
        /// </summary>
        [Preserve]
        public static void RopeDartController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeDartController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeDartController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// RopeOwner follows the same pattern. The [Preserve] on each method keeps it even though
        /// nothing in this file reaches it.
        /// </summary>
        [Preserve]
        public static void RopeOwner_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeOwner_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeOwner_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            // != on two nulls gives false here. Unity's operator settles null cases before any
            // engine object is looked up.
            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// RopeRenderer's three stubs mirror the others. Only the method names distinguish them in
        /// the merged class.
        /// </summary>
        [Preserve]
        public static void RopeRenderer_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeRenderer_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void RopeRenderer_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This begins the ghost-related names. Each still refers only to UnityEngine.Object
        /// members and the shared invoker types.
        /// </summary>
        [Preserve]
        public static void GhostBackBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBackBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBackBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The stubs for GhostBackBehaviourE are identical in body to those of GhostBackBehaviour.
        /// </summary>
        [Preserve]
        public static void GhostBackBehaviourE_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBackBehaviourE_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBackBehaviourE_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// GhostBackController keeps the same three stubs. Adding a fourth kind of stub would mean
        /// adding it for every component.
        /// </summary>
        [Preserve]
        public static void GhostBackController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBackController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBackController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// For GhostBulletBackBehaviour, the null target passed to Invoke is for a static operator,
        /// which has no instance.
        /// </summary>
        [Preserve]
        public static void GhostBulletBackBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBulletBackBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBulletBackBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// GhostSplitBehavior is named as it stands. Its body is no different from the other stubs.
        /// </summary>
        [Preserve]
        public static void GhostSplitBehavior_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostSplitBehavior_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostSplitBehavior_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// GhostBulletFrontBehaviour's stubs reference the same operators as
        /// GhostBulletBackBehaviour's. Each is listed separately only under its own name.
        /// </summary>
        [Preserve]
        public static void GhostBulletFrontBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBulletFrontBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostBulletFrontBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// GhostFrontBehaviour follows the shared pattern. The default locals keep the stub
        /// independent of any scene object.
        /// </summary>
        [Preserve]
        public static void GhostFrontBehaviour_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostFrontBehaviour_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostFrontBehaviour_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// For GhostFrontController, the two Invoke calls on each invoker still reference two
        /// overloads of one closed type.
        /// </summary>
        [Preserve]
        public static void GhostFrontController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostFrontController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostFrontController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// GhostFrontControllerE repeats the stubs of GhostFrontController under its own prefix.
        /// </summary>
        [Preserve]
        public static void GhostFrontControllerE_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostFrontControllerE_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostFrontControllerE_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// GhostController's stubs end the list. Each of its three stubs, like every other stub
        /// here, runs only locally and leaves no state behind.
        /// </summary>
        [Preserve]
        public static void GhostController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            _ = a == b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void GhostController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;

            // With both operands null this evaluates to false, like every inequality stub in the
            // class.
            _ = a != b;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo) null);
            invoker.Invoke(null, a, b);
            // Passing a and b after the null target references the two-parameter Invoke overload
            // for the last time in this file.
            invoker.Invoke(null);
        }
    }
}
