/*
 * Makes ahead-of-time compilation see concrete uses of UnityEngine.Object's equality, inequality
 * and implicit bool operators, and the matching StaticFunctionInvoker generic instantiations. Each
 * method follows one pattern. It declares null UnityEngine.Object locals and applies the operator
 * directly, then builds a StaticFunctionInvoker with type arguments that mirror that operator's
 * signature and calls Invoke with and without the operands. The method names carry other type
 * names, but every local is typed UnityEngine.Object, so each comparison binds to
 * UnityEngine.Object's own operators. [Preserve] keeps every method through managed code
 * stripping, and the methods share no state and need no call order.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Only equality and inequality stubs exist for this name, with no bool-conversion stub,
        /// unlike every other name in the class. Both locals are null, so the direct comparison
        /// evaluates to true.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ScrollbarVisibilityHelper_op_Equality()
        {

        // Typed as UnityEngine.Object, not as a more specific type, so the == below binds to
        // UnityEngine.Object's overloaded operator rather than to plain reference equality.
        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        // The result is never read; the expression only makes the compiler emit a call to the
        // operator. With two null operands it yields true.
        var o0 = (left == right);
        // The type arguments mirror the operator's signature, two UnityEngine.Object parameters
        // and a System.Boolean result, which puts that closed generic type into the compiled
        // build.
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        // Null comes before the two operands here, in the position an instance would take; a
        // static operator has none.
        o1.Invoke(null, left, right);
        // The overload that takes only the leading argument is referenced as well, so it is
        // compiled for this instantiation too.
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality mirror of the stub above; with both operands null, left != right
        /// evaluates to false, the negation of the equality stub's true.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ScrollbarVisibilityHelper_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        // This binds to UnityEngine.Object's != overload for the same reason the locals' declared
        // type drives the == binding above.
        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// Covers UnityEngine.Object's implicit conversion to bool, which reports false for a null
        /// or destroyed object, so the cast of the null item below gives false.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ScrollRectSelectableChild_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        // Only two type arguments appear here, one UnityEngine.Object input and the bool result,
        // because the conversion takes a single operand.
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        // The item follows the leading null, giving the one-operand form of the call.
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality pattern again under another name; because the locals stay
        /// UnityEngine.Object, no operator declared on the named type itself is referenced.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ScrollRectSelectableChild_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// This inequality stub uses the same three-argument invoker as the equality stub, since
        /// both operators share one signature.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ScrollRectSelectableChild_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A bool-conversion stub; casting a null UnityEngine.Object yields false, whereas a
        /// nullable value would need an explicit check.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ThemedElement_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// This equality stub's body matches every other equality stub; only the method name
        /// differs, so each name keeps its own preserved entry.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ThemedElement_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// An inequality stub; o0 and o1 are assigned but never read, since only the compiled
        /// references matter.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ThemedElement_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for this name; its invoker has two type arguments, one fewer than the
        /// comparison stubs.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ThemeSettings_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// An equality stub; both Invoke results are discarded, and the method returns nothing.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ThemeSettings_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// An inequality stub; without [Preserve], stripping could remove this method because
        /// nothing in the shown code calls it.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ThemeSettings_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub; the direct cast comes before the invoker, but the order has no effect
        /// because nothing depends on either result.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ToggleInfo_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, with the null-versus-null comparison evaluating to
        /// true.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ToggleInfo_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, evaluating null != null to false.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_ToggleInfo_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub; the one-operand invoker instantiation matches the bool cast it sits
        /// beside.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIControl_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, with the same two-operand invoker shape as the others.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIControl_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name; the operands are null, so no destroyed-object state
        /// is involved.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIControl_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub; the cast relies on UnityEngine.Object's implicit operator, so it
        /// needs no explicit null check.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIControlSet_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name; the locals are declared separately so that each
        /// operand's declared type fixes the overload chosen.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIControlSet_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, referencing both Invoke forms after the direct
        /// comparison.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIControlSet_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub; a null item gives false both in the cast and as the invoker's
        /// operand.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIElementInfo_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, with two null operands and a result of true.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIElementInfo_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, with two null operands and a result of false.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIElementInfo_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub; its generic arguments are UnityEngine.Object and System.Boolean, in
        /// that order.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIGroup_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name; the invoker's third type argument, System.Boolean, is
        /// the comparison's result type.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIGroup_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name; it shares its invoker instantiation with the equality
        /// stub above it.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIGroup_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for this name, following the same cast-then-invoker sequence.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIImageHelper_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name; the null constructor argument is passed unchanged, as
        /// in every stub.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIImageHelper_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, completing its set of three.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UIImageHelper_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub; the cast on the null item evaluates to false.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UISliderControl_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, built on UnityEngine.Object's == overload.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UISliderControl_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, built on UnityEngine.Object's != overload.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_UISliderControl_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for this name; no instance is created, only typed null references.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_Window_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, with both Invoke forms referenced after the direct
        /// comparison.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_Window_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub closing the group of names above; the body pattern continues
        /// unchanged below.
        /// </summary>
        [Preserve]
        public static void Rewired_UI_ControlMapper_Window_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// From here the method names change prefix, but the bodies keep the same
        /// UnityEngine.Object pattern; this one covers the bool conversion.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_ControlRemappingDemo1_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, giving true for two nulls.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_ControlRemappingDemo1_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, giving false for two nulls.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_ControlRemappingDemo1_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub whose two-argument invoker matches the single-operand cast.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllersTiltDemo_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, using the three-argument invoker shared by all
        /// comparison stubs.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllersTiltDemo_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name; its locals are typed as UnityEngine.Object, as in the
        /// equality stub above it.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllersTiltDemo_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for this name, giving false for the null item.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllerDemo_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name; null versus null yields true.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllerDemo_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name; null versus null yields false.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllerDemo_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for this longer name; the body does not depend on the name's
        /// structure.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllerDemo_Player_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, with the same locals, operator and invoker as the rest.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllerDemo_Player_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, ending its set of three.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomControllerDemo_Player_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for this name; casting the null item yields false.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_TouchButtonExample_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, with null operands giving true.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_TouchButtonExample_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, with null operands giving false.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_TouchButtonExample_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for this name, following the same cast, construction and two-call
        /// sequence.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_TouchJoystickExample_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name, binding to UnityEngine.Object's == overload.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_TouchJoystickExample_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for this name, binding to UnityEngine.Object's != overload.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_TouchJoystickExample_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// A conversion stub for the last name in the class; casting the null item gives false.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_DualShock4SpecialFeaturesExample_op_Implicit()
        {

        UnityEngine.Object item = null;

        var o0 = (bool)item;
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, item);
        o1.Invoke(null);
        }

        /// <summary>
        /// The equality stub for the last name, with two null operands giving true.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_DualShock4SpecialFeaturesExample_op_Equality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left == right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }

        /// <summary>
        /// The final inequality stub; like every method here it returns nothing and only leaves
        /// operator and invoker references in the compiled code.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_DualShock4SpecialFeaturesExample_op_Inequality()
        {

        UnityEngine.Object left = null;
        UnityEngine.Object right = null;

        var o0 = (left != right);
        var o1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        o1.Invoke(null, left, right);
        o1.Invoke(null);
        }
    }
}
