/*
 * Gives ahead-of-time builds concrete, preserved references to three UnityEngine.Object operators:
 * equality (==), inequality (!=) and the conversion to bool. It also references the two closed
 * StaticFunctionInvoker types that wrap those operators: one takes two UnityEngine.Object
 * arguments and returns bool, the other takes one UnityEngine.Object and returns bool. Each static
 * method stands alone. It makes null locals, applies its operator once and discards the result,
 * builds an invoker from a default MethodInfo, then calls Invoke once with the arguments and once
 * with only the null target. There are no fields, so nothing is shared between methods and no call
 * order links them. The type name at the start of each method appears only in the method and local
 * names, and every body uses UnityEngine.Object alone.
 */
using System;
using System.Reflection;
using Unity;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;
using UnityObject = UnityEngine.Object;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// [Preserve] keeps this method through Unity's managed code stripping, which can otherwise
        /// remove methods that have no static caller. The name joins a type name with
        /// op_Inequality, the CLR special name for the != operator.
        /// </summary>
        [Preserve]
        public static void QuickShotBehaviour_op_Inequality()
        {
            // The default of a reference type is null, so both operands start as null.
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // The discard evaluates the comparison and drops its value. What matters is the
            // reference to UnityEngine.Object's != overload; the result, false for two nulls, is
            // never read.
            _ = arg0 != arg1;
            // The three type arguments are first parameter, second parameter and result. The
            // local's name repeats the operator name and both parameter types. The MethodInfo
            // passed in is null.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> QuickShotBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // The target is null because the operator is static and has no instance. This call
            // uses the typed form, with both operands after the target.
            QuickShotBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            // Passing only the target is a different call shape from the one above, so both Invoke
            // forms of this closed invoker type are referenced.
            QuickShotBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Covers the bool conversion, whose CLR special name is op_Implicit. Unlike the comparison
        /// methods it needs one operand, and its invoker has two type arguments instead of three.
        /// </summary>
        [Preserve]
        public static void QuickShotController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // The cast calls the implicit conversion that UnityEngine.Object defines. That
            // conversion reports whether the object exists, so a null reference gives false
            // instead of throwing.
            _ = (bool) arg0;
            // The type arguments are one parameter type followed by the bool result, matching the
            // conversion's single input.
            StaticFunctionInvoker<UnityEngine.Object, bool> QuickShotController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            QuickShotController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            QuickShotController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Has the same shape as the inequality method except for the operator: two null operands,
        /// one direct comparison, then the same two invoker calls.
        /// </summary>
        [Preserve]
        public static void QuickShotController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // With both sides null, Unity's == overload returns true. The value is discarded
            // because only the reference to op_Equality is needed.
            _ = arg0 == arg1;
            // This is the same closed generic type the inequality methods build. The choice of
            // operator changes only the local's name, not the type arguments.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> QuickShotController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            QuickShotController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            QuickShotController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Completes the set of implicit, equality and inequality methods for this name. Every type
        /// name here gets all three, except the first and last names, which appear once each.
        /// </summary>
        [Preserve]
        public static void QuickShotController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Unity's != is the negation of its ==, so two nulls are not unequal and the discarded
            // result is false.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> QuickShotController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            QuickShotController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            QuickShotController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Only the method and local names carry the type name. The cast and invoker inside are the
        /// same as in every other conversion method.
        /// </summary>
        [Preserve]
        public static void QuickShotEBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // Trace: arg0 is null, so the conversion finds no object and returns false, which the
            // discard drops.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> QuickShotEBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // One argument after the null target matches the single parameter of this invoker
            // type.
            QuickShotEBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            QuickShotEBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Takes no parameters and reads no fields. Every value it uses is a local created inside,
        /// so it leaves no state for another method to see.
        /// </summary>
        [Preserve]
        public static void QuickShotEBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Unity's == treats a destroyed object as null. Two null references compare equal
            // here, so the discarded value is true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> QuickShotEBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // The typed call receives both null operands in the same order as the direct
            // comparison above.
            QuickShotEBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            QuickShotEBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The local's name ends in _UnityEngine_Object_UnityEngine_Object, one segment per
        /// parameter type, so a two-parameter operator repeats the segment twice.
        /// </summary>
        [Preserve]
        public static void QuickShotEBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Traced result: null != null is false under Unity's overload, and the value is
            // discarded.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> QuickShotEBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            QuickShotEBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            // The target-only call is kept next to the typed call, so both Invoke forms of this
            // invoker appear in preserved code.
            QuickShotEBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Same conversion shape as the other implicit methods: one null operand, a cast, then an
        /// invoker whose only parameter type is UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void QuickShotEController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            _ = (bool) arg0;
            // The constructor receives null for its MethodInfo. No reflection lookup such as
            // GetMethod happens anywhere in this body.
            StaticFunctionInvoker<UnityEngine.Object, bool> QuickShotEController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            QuickShotEController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            QuickShotEController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// arg0 and arg1 are separate locals, both null, so the comparison only exercises the case
        /// where both operands are null.
        /// </summary>
        [Preserve]
        public static void QuickShotEController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> QuickShotEController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // The typed call passes the null target, then arg0 and arg1 in the order they were
            // declared, which is the order of the operator's two parameters.
            QuickShotEController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            QuickShotEController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Ends the group of three for this name. Since only UnityEngine.Object is used, the body
        /// would compile unchanged under any other type name.
        /// </summary>
        [Preserve]
        public static void QuickShotEController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Discarded value: false, because both operands are null and Unity's != negates its
            // equality test.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> QuickShotEController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            QuickShotEController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            QuickShotEController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The bool conversion is referenced two ways: once as a plain operator use and once
        /// through the StaticFunctionInvoker wrapper, which both point at the same operator.
        /// </summary>
        [Preserve]
        public static void SwitchBowController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // A null arg0 converts to false. A live object would convert to true, and a destroyed
            // one to false again.
            _ = (bool) arg0;
            // Two type arguments here, against three in the comparison methods, because the
            // conversion takes one value instead of two.
            StaticFunctionInvoker<UnityEngine.Object, bool> SwitchBowController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            SwitchBowController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            SwitchBowController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Returns void and has no out parameters. Its only work is the operator use and the
        /// invoker construction and calls inside it.
        /// </summary>
        [Preserve]
        public static void SwitchBowController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Equality of two nulls evaluates to true before it is discarded.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> SwitchBowController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            SwitchBowController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            // The second call leaves out both operands and passes only the null target.
            SwitchBowController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The body has no branches, so each statement runs once, top to bottom, and the closing
        /// return ends the void method at the same point falling off the end would.
        /// </summary>
        [Preserve]
        public static void SwitchBowController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // As in the other inequality methods, two nulls give false here.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> SwitchBowController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            SwitchBowController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            SwitchBowController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The word Test in the name plays no part in the body. The cast and the single-parameter
        /// invoker match the other conversion methods.
        /// </summary>
        [Preserve]
        public static void TestWolfBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // Unity's conversion handles a null reference itself, so this cast yields false rather
            // than throwing.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> TestWolfBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            TestWolfBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            TestWolfBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for the TestWolfBehaviour name. Its invoker is a new object on each call
        /// and is not cached or shared.
        /// </summary>
        [Preserve]
        public static void TestWolfBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Both operands are null, so Unity's equality returns true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> TestWolfBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            TestWolfBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            TestWolfBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The equality and inequality methods come as a pair for every name that has either one,
        /// apart from the single inequality method that opens the class.
        /// </summary>
        [Preserve]
        public static void TestWolfBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Inequality on the same two nulls: false.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> TestWolfBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            TestWolfBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            TestWolfBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// A conversion method like the others. Nothing in it refers to WolfBehaviour, and the
        /// operator it reaches is UnityEngine.Object's.
        /// </summary>
        [Preserve]
        public static void WolfBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // null converts to false, and the value goes to the discard.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> WolfBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Typed single-argument call with a null target, which the static conversion operator
            // accepts because it has no instance.
            WolfBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            WolfBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Builds the two-parameter invoker type once more. Repeating the closed type across
        /// methods does not change it: each construction names
        /// StaticFunctionInvoker&lt;UnityEngine.Object, UnityEngine.Object, bool&gt;.
        /// </summary>
        [Preserve]
        public static void WolfBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // With two nulls, == yields true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> WolfBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            WolfBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            WolfBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The inequality counterpart for WolfBehaviour. Its operands, invoker type and two call
        /// shapes are identical to the equality method's.
        /// </summary>
        [Preserve]
        public static void WolfBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> WolfBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // The operands follow the null target in parameter order, arg0 before arg1.
            WolfBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            WolfBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Follows the conversion pattern: a null operand, a cast to bool, and an invoker whose
        /// result type is bool.
        /// </summary>
        [Preserve]
        public static void WolfController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // Because Unity's implicit bool conversion checks whether the object still exists, a
            // reference to a destroyed object would also give false, just as null does here.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> WolfController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            WolfController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            WolfController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for WolfController. The two locals are never assigned after their
        /// defaults, so both comparisons see null.
        /// </summary>
        [Preserve]
        public static void WolfController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Result traced: true, and discarded.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> WolfController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            WolfController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            WolfController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method. Every statement in it has a counterpart in the equality method above,
        /// with != in place of ==.
        /// </summary>
        [Preserve]
        public static void WolfController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Two nulls under != give false.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> WolfController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            WolfController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            WolfController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Begins the group of three for ShockTrapBehaviour, in the same implicit, equality,
        /// inequality order that every full group in the class uses.
        /// </summary>
        [Preserve]
        public static void ShockTrapBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // The explicit cast syntax still reaches the implicit conversion, because C# lets a
            // cast use an implicit operator.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ShockTrapBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // The null target is followed by the one operand the conversion takes.
            ShockTrapBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ShockTrapBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality for ShockTrapBehaviour. The method does not return the comparison result.
        /// </summary>
        [Preserve]
        public static void ShockTrapBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // null == null under Unity's overload: true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ShockTrapBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ShockTrapBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality for ShockTrapBehaviour, matching the shape of the other inequality methods.
        /// </summary>
        [Preserve]
        public static void ShockTrapBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ShockTrapBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            // The target-only form carries no operands, so no operator input is given on this
            // call.
            ShockTrapBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for ShockTrapController. It has one local operand, not two, because
        /// the conversion is unary.
        /// </summary>
        [Preserve]
        public static void ShockTrapController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // false for the null operand, dropped by the discard.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ShockTrapController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ShockTrapController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Uses the same two null operands and typed-plus-target-only calls as every other equality
        /// method.
        /// </summary>
        [Preserve]
        public static void ShockTrapController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Both null, so equality is true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ShockTrapController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ShockTrapController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The method name's suffix, op_Inequality, matches the operator in its body.
        /// </summary>
        [Preserve]
        public static void ShockTrapController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // != on two nulls: false.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ShockTrapController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ShockTrapController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for ShockTrapTriggerBehaviour. The longer name makes the local longer
        /// but changes no type argument.
        /// </summary>
        [Preserve]
        public static void ShockTrapTriggerBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // The null operand converts to false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ShockTrapTriggerBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapTriggerBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ShockTrapTriggerBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method with two null operands.
        /// </summary>
        [Preserve]
        public static void ShockTrapTriggerBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Unity treats both as absent, so they compare equal and the result is true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ShockTrapTriggerBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapTriggerBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ShockTrapTriggerBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for ShockTrapTriggerBehaviour.
        /// </summary>
        [Preserve]
        public static void ShockTrapTriggerBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Result false for two nulls.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ShockTrapTriggerBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ShockTrapTriggerBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ShockTrapTriggerBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for BouncingKnifeBehaviour. The invoker's type arguments list the
        /// input type before the bool result, as in every conversion method here.
        /// </summary>
        [Preserve]
        public static void BouncingKnifeBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // The cast of the null arg0 yields false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> BouncingKnifeBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            BouncingKnifeBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            BouncingKnifeBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method. It constructs its own invoker, and nothing outside this method can
        /// reach that invoker.
        /// </summary>
        [Preserve]
        public static void BouncingKnifeBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Two nulls compare equal: true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> BouncingKnifeBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            BouncingKnifeBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            BouncingKnifeBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method. Its direct comparison and its invoker both refer to op_Inequality's
        /// two-parameter signature.
        /// </summary>
        [Preserve]
        public static void BouncingKnifeBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // The value is false and is dropped.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> BouncingKnifeBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            BouncingKnifeBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            BouncingKnifeBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for BouncingKnifeController, with the same single-operand shape.
        /// </summary>
        [Preserve]
        public static void BouncingKnifeController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // false, because arg0 is null.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> BouncingKnifeController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            BouncingKnifeController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            BouncingKnifeController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method. Both comparisons, the direct one and the typed invoke, receive the same
        /// two null locals.
        /// </summary>
        [Preserve]
        public static void BouncingKnifeController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // true for two nulls.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> BouncingKnifeController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            BouncingKnifeController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            BouncingKnifeController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for BouncingKnifeController.
        /// </summary>
        [Preserve]
        public static void BouncingKnifeController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // false, since Unity's != negates the true equality of two nulls.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> BouncingKnifeController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            BouncingKnifeController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            BouncingKnifeController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for PoisonStarBehaviour. As everywhere in the class, the bool result
        /// is the last type argument of the invoker.
        /// </summary>
        [Preserve]
        public static void PoisonStarBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // Converts the null operand to false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> PoisonStarBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            PoisonStarBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            PoisonStarBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for PoisonStarBehaviour.
        /// </summary>
        [Preserve]
        public static void PoisonStarBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Equality of the two nulls: true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> PoisonStarBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            PoisonStarBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            PoisonStarBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for PoisonStarBehaviour.
        /// </summary>
        [Preserve]
        public static void PoisonStarBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Two nulls are not unequal, so the result is false.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> PoisonStarBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            PoisonStarBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            PoisonStarBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for ThrowingStarBehaviour, with the same shape as its neighbours.
        /// </summary>
        [Preserve]
        public static void ThrowingStarBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // null converts to false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ThrowingStarBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ThrowingStarBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for ThrowingStarBehaviour.
        /// </summary>
        [Preserve]
        public static void ThrowingStarBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // true for two null operands.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for ThrowingStarBehaviour.
        /// </summary>
        [Preserve]
        public static void ThrowingStarBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // false for two nulls.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for the name ending in E. That letter only lengthens the method and
        /// local names.
        /// </summary>
        [Preserve]
        public static void ThrowingStarBehaviourE_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // Same trace as the other conversions: a null operand gives false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ThrowingStarBehaviourE_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarBehaviourE_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ThrowingStarBehaviourE_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for ThrowingStarBehaviourE.
        /// </summary>
        [Preserve]
        public static void ThrowingStarBehaviourE_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // The both-null comparison yields true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarBehaviourE_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarBehaviourE_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarBehaviourE_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for ThrowingStarBehaviourE.
        /// </summary>
        [Preserve]
        public static void ThrowingStarBehaviourE_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // The inequality result for two nulls is false.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarBehaviourE_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarBehaviourE_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarBehaviourE_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for ThrowingStarController.
        /// </summary>
        [Preserve]
        public static void ThrowingStarController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // The null operand gives false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ThrowingStarController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ThrowingStarController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for ThrowingStarController.
        /// </summary>
        [Preserve]
        public static void ThrowingStarController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Two nulls compare equal, so the result is true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for ThrowingStarController.
        /// </summary>
        [Preserve]
        public static void ThrowingStarController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // false under !=.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for ThrowingStarControllerE.
        /// </summary>
        [Preserve]
        public static void ThrowingStarControllerE_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // false for the null operand.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ThrowingStarControllerE_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarControllerE_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ThrowingStarControllerE_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for ThrowingStarControllerE.
        /// </summary>
        [Preserve]
        public static void ThrowingStarControllerE_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // true for two nulls.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarControllerE_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarControllerE_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarControllerE_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for ThrowingStarControllerE.
        /// </summary>
        [Preserve]
        public static void ThrowingStarControllerE_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Two nulls under !=: false.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ThrowingStarControllerE_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ThrowingStarControllerE_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ThrowingStarControllerE_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for TrickThrowController. Its single-parameter invoker is the same
        /// closed type every conversion method builds.
        /// </summary>
        [Preserve]
        public static void TrickThrowController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // A null arg0 converts to false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> TrickThrowController_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            TrickThrowController_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            TrickThrowController_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for TrickThrowController.
        /// </summary>
        [Preserve]
        public static void TrickThrowController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // true for both-null operands.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> TrickThrowController_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            TrickThrowController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            TrickThrowController_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for TrickThrowController.
        /// </summary>
        [Preserve]
        public static void TrickThrowController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // false for two nulls.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> TrickThrowController_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            TrickThrowController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            TrickThrowController_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Conversion method for ImpactBehaviour.
        /// </summary>
        [Preserve]
        public static void ImpactBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // The null operand converts to false.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> ImpactBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ImpactBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            ImpactBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Equality method for ImpactBehaviour.
        /// </summary>
        [Preserve]
        public static void ImpactBehaviour_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Two nulls are equal under Unity's ==, giving true.
            _ = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ImpactBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ImpactBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ImpactBehaviour_op_Equality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// Inequality method for ImpactBehaviour.
        /// </summary>
        [Preserve]
        public static void ImpactBehaviour_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            // != yields false for the two nulls.
            _ = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> ImpactBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ImpactBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null, arg0, arg1);
            ImpactBehaviour_op_Inequality_UnityEngine_Object_UnityEngine_Object.Invoke(null);
            return;
        }

        /// <summary>
        /// The last method in the class and the only one for PoisonExplosionBehaviour. Its
        /// conversion shape matches the other op_Implicit methods.
        /// </summary>
        [Preserve]
        public static void PoisonExplosionBehaviour_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // As before, null converts to false and the discard drops the value.
            _ = (bool) arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> PoisonExplosionBehaviour_op_Implicit_UnityEngine_Object = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Typed call with the null target and the single null operand.
            PoisonExplosionBehaviour_op_Implicit_UnityEngine_Object.Invoke(null, arg0);
            // Target-only call, the second of the two Invoke forms.
            PoisonExplosionBehaviour_op_Implicit_UnityEngine_Object.Invoke(null);
            return;
        }
    }
}
