/*
 * Keeps UnityEngine.Object's conversion to bool, its == and != operators, and the
 * StaticFunctionInvoker instantiations that wrap them, so builds that strip unused code or compile
 * ahead of time still contain them. Every method has the same shape: it declares null
 * UnityEngine.Object locals, applies one operator directly, builds an invoker over the matching
 * signature, and then calls two Invoke overloads. No method returns or stores anything, and none
 * touches shared state, so they can be called in any order or not at all. Each carries [Preserve],
 * so the stripper keeps the method and everything its body references.
 */
using System;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// [Preserve] from UnityEngine.Scripting tells Unity's managed code stripping to keep this
        /// method even though nothing here calls it. Without the attribute the stripper could drop
        /// the method, and with it the references to the operator and invoker below.
        /// </summary>
        [Preserve]
        public static void BloodPoolBehaviour_op_Implicit()
        {
            // Null is enough because what matters is that the operator is referenced, not the
            // value it yields. Under Unity's rules a null value makes the cast below evaluate to
            // false.
            UnityEngine.Object value = null;
            // The (bool) cast calls UnityEngine.Object's implicit conversion, which gives false
            // for null or destroyed objects and true otherwise. The assignment to result is needed
            // because a bare cast expression is not a valid C# statement and would not compile.
            var result = (bool)value;
            // Constructing StaticFunctionInvoker<UnityEngine.Object, System.Boolean> forces this
            // exact generic instantiation into the build. Its result type, Boolean, is a value
            // type, and ahead-of-time platforms such as IL2CPP cannot create such instantiations
            // at run time, so the type has to be referenced here. The null argument supplies no
            // method.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            // Calls the overload that takes a target plus one argument. The target is null because
            // the wrapped operator is static and has no instance.
            invoker.Invoke(null, value);
            // Calls the form that takes only a target, so both call shapes of the one-argument
            // invoker stay referenced.
            invoker.Invoke(null);
        }

        /// <summary>
        /// The equality methods differ from the conversion one only in taking two operands. That
        /// needs the invoker with three type arguments and an Invoke call that passes both
        /// operands.
        /// </summary>
        [Preserve]
        public static void BloodPoolBehaviour_op_Equality()
        {
            // The operands are given the static type UnityEngine.Object, which gives the null
            // literal a type. Writing var with null would not compile, and typing them as object
            // would select reference equality instead of Unity's operator.
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Because both operands are statically UnityEngine.Object, == binds to Unity's
            // overloaded operator, which treats a destroyed object as equal to null. Keeping the
            // result in a local is needed, since a bare comparison is not a valid statement.
            var result = left == right;
            // The type arguments list both parameter types first and the result type last. This
            // matches an operator taking two UnityEngine.Object values and returning bool.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            // Passes a null target, then both operands in declaration order.
            invoker.Invoke(null, left, right);
            // This target-only call keeps that shape for the two-parameter invoker as well.
            invoker.Invoke(null);
        }

        [Preserve]
        public static void BloodPoolBehaviour_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // != is a separate operator method on UnityEngine.Object, so it needs its own
            // reference. With two nulls it evaluates to false, the negation of what == gives for
            // the same pair.
            var result = left != right;
            // This is the same closed generic type as in the equality method. The repeat adds no
            // new instantiation, but it keeps this method complete on its own.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The body matches BloodPoolBehaviour_op_Implicit line for line; only the method name
        /// differs. Editing either body alone leaves the other still referencing the conversion.
        /// </summary>
        [Preserve]
        public static void BloodPoolBehaviourE_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            // The invoker is a local that is dropped when the method ends, so no instance is
            // shared between methods or kept between calls.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void BloodPoolBehaviourE_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void BloodPoolBehaviourE_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// All parts of a partial class share one member namespace, so each method name must be
        /// unique across every part. That is why each name gets its own group of three even though
        /// the bodies are the same.
        /// </summary>
        [Preserve]
        public static void BloodPoolController_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void BloodPoolController_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void BloodPoolController_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Groups have no dependencies on one another, so a group for another name can be added,
        /// removed or moved without touching the rest. Keep the three-method shape when adding one.
        /// </summary>
        [Preserve]
        public static void CorruptBehaviour_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CorruptBehaviour_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Traced with both operands null: Unity's == compares two missing objects and
            // evaluates to true. The value is dropped because result is never read.
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CorruptBehaviour_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The body matches CorruptBehaviour_op_Implicit exactly; only the method name differs.
        /// </summary>
        [Preserve]
        public static void CorruptBehaviourE_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CorruptBehaviourE_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CorruptBehaviourE_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The methods are public and static, so reaching them needs no AotStubs instance, and
        /// there is no instance state to set up first.
        /// </summary>
        [Preserve]
        public static void CorruptController_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CorruptController_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CorruptController_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Each name here gets at most three operators: conversion to bool, == and !=. No other
        /// member of these components is referenced in this file.
        /// </summary>
        [Preserve]
        public static void VortexBehaviour_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void VortexBehaviour_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void VortexBehaviour_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The method takes no parameters and returns void, so it yields no value to a caller. Its
        /// only effect is what its body references.
        /// </summary>
        [Preserve]
        public static void KnockbackBehaviorTest_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void KnockbackBehaviorTest_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void KnockbackBehaviorTest_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The direct operator use and the invoker calls share nothing but the locals. Swapping
        /// their order would not change what the method references.
        /// </summary>
        [Preserve]
        public static void TripleSlashBehaviour_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void TripleSlashBehaviour_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void TripleSlashBehaviour_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void TripleSlashController_op_Implicit()
        {
            UnityEngine.Object value = null;
            // Rewriting this cast as value != null would reference the != operator instead of the
            // bool conversion. Each method must use the syntax of the operator it covers.
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void TripleSlashController_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void TripleSlashController_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This group repeats the same UnityEngine.Object references as the two groups before it,
        /// so deleting any one of them leaves the others still holding those references.
        /// </summary>
        [Preserve]
        public static void TripleSlashNPC_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void TripleSlashNPC_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void TripleSlashNPC_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Each local, including result, is scoped to its own method, so reusing the same names in
        /// every group causes no clash.
        /// </summary>
        [Preserve]
        public static void FullChargeBehaviour_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeBehaviour_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeBehaviour_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Two null operands make != evaluate to false. Changing the operand values would not
            // change which operator is referenced.
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeBehaviourE_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeBehaviourE_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeBehaviourE_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The body is the same as the other FullCharge conversion methods; only the name sets it
        /// apart.
        /// </summary>
        [Preserve]
        public static void FullChargeBehaviourLB_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeBehaviourLB_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeBehaviourLB_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The component name does not change the types involved: like every other method here,
        /// these use only UnityEngine.Object and System.Boolean.
        /// </summary>
        [Preserve]
        public static void FullChargeEffectRenderer_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeEffectRenderer_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FullChargeEffectRenderer_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Adding a group for a new name only needs the three bodies copied unchanged under new
        /// method names, each with [Preserve] kept.
        /// </summary>
        [Preserve]
        public static void IaiRingBehaviour_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiRingBehaviour_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiRingBehaviour_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            // The type arguments must stay in parameters-then-result order. Changing them, for
            // example to a single parameter, would reference a different instantiation and leave
            // this two-operand one unreferenced.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiRingBehaviourE_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiRingBehaviourE_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiRingBehaviourE_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The body matches the other conversion methods; the name is kept as it stands.
        /// </summary>
        [Preserve]
        public static void IaiSlashBehaviour_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiSlashBehaviour_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiSlashBehaviour_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiSlashController_op_Implicit()
        {
            UnityEngine.Object value = null;
            // The cast goes through UnityEngine.Object's own conversion operator and not a plain
            // null test. That is why Unity's destroyed-object rule applies to it.
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiSlashController_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void IaiSlashController_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This conversion method keeps the same three-step pattern as all the earlier ones.
        /// </summary>
        [Preserve]
        public static void SpriteBasedParticleSystem_op_Implicit()
        {
            UnityEngine.Object value = null;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The final method follows the same equality pattern: typed null operands, Unity's ==,
        /// then the two-parameter invoker.
        /// </summary>
        [Preserve]
        public static void SpriteBasedParticleSystem_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker.Invoke(null, left, right);
            // The target-only call comes after the full-argument call in every method; the order
            // has no effect on what is referenced.
            invoker.Invoke(null);
        }

    }
}
