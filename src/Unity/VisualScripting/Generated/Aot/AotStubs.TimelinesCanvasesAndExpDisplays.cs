using System;
using UnityEngine;
using UnityEngine.Events;
using Unity.VisualScripting;
using UnityEngine.SceneManagement;
using Naninovel;
using JetBrains.Annotations;
using UnityEngine.InputSystem;
using Naninovel.UI;
#pragma warning disable CS0649 // Field is never assigned to, and will always have its default value
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable CS0162 // Unreachable code detected
#pragma warning disable CS0252 // Possible unintended reference comparison
namespace Unity.VisualScripting.Generated.Aot
{
    [UnityEngine.Scripting.Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Applies == to two null UnityEngine.Object values. Both locals are typed as
        /// UnityEngine.Object rather than a derived component, so overload resolution binds to
        /// UnityEngine.Object's own operator, and the TimelineControl prefix in the method name
        /// does not change which operator is used.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelineControl_op_Equality()
        {
            // default for a reference type is null, so both operands start as null and no Unity
            // object has to exist for this code to compile.
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // With both sides null, UnityEngine.Object's == returns true. The result is discarded
            // with _, so the line has no effect beyond using the operator.
            _ = arg0 == arg1;
            // The type arguments Object, Object, bool mirror the operator's two operands and its
            // return type, so this closed StaticFunctionInvoker type matches the operator's
            // signature. default passes null as the constructor's single argument.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // null fills the target slot, since an operator is static and has no instance. arg0
            // and arg1 fill the two typed parameters, so this references the typed Invoke overload
            // for this generic combination.
            invoker.Invoke(null, arg0, arg1);
            // Passing only the target cannot match the three-argument typed call, so a second
            // Invoke overload on the same invoker type is referenced as well.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Same shape as the TimelineControl equality stub, but with !=. For two null operands,
        /// UnityEngine.Object's inequality operator yields false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelineControl_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // != binds to UnityEngine.Object's operator for the same reason as == above. With both
            // values null, the discarded result is false.
            _ = arg0 != arg1;
            // The invoker type is the same closed generic as in the equality stub, because == and
            // != share the signature of two Object operands returning bool.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Covers the bool conversion defined on UnityEngine.Object. A null reference converts to
        /// false, and Unity also reports a destroyed object as false through this conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelineManager_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // The explicit (bool) cast reaches UnityEngine.Object's implicit conversion operator.
            // With arg0 null, the discarded value is false.
            _ = (bool)arg0;
            // Only two type arguments are used here, one operand and the bool result, matching the
            // conversion's one-in, one-out signature.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // A single typed argument follows the null target, in step with the two-argument
            // generic form of the invoker.
            invoker.Invoke(null, arg0);
            // The target-only call again references the non-typed Invoke overload, this time on
            // the two-argument invoker type.
            invoker.Invoke(null);
        }

        /// <summary>
        /// TimelineManager equality stub. The body matches the TimelineControl one line for line,
        /// so it binds to the same UnityEngine.Object operator and the same invoker instantiation.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelineManager_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Two nulls compared with UnityEngine.Object's == give true. The value is dropped.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TimelineManager inequality stub. Both operands are null, so the discarded != result is
        /// false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelineManager_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TimelinePlayableDebugger bool-conversion stub. Like the TimelineManager one, it converts
        /// a null UnityEngine.Object, which gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelinePlayableDebugger_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // A null reference passed through UnityEngine.Object's bool conversion returns false
            // rather than throwing, so this line is fine with the default value.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TimelinePlayableDebugger equality stub, built on the same (Object, Object) to bool
        /// invoker type as the other equality stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelinePlayableDebugger_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TimelinePlayableDebugger inequality stub. Two null operands give false from !=.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TimelinePlayableDebugger_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransformMovementDetector bool-conversion stub. Its operand is declared as
        /// UnityEngine.Object, so the conversion used is the base-class one.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransformMovementDetector_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // For arg0 equal to null the conversion yields false, and the discard keeps that value
            // from being used.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransformMovementDetector equality stub. null == null under UnityEngine.Object's
        /// operator gives true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransformMovementDetector_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransformMovementDetector inequality stub, mirroring the equality one with the opposite
        /// result, false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransformMovementDetector_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransformPropertyInterceptor bool-conversion stub. The body is the same null-to-false
        /// conversion and two-argument invoker pattern as the earlier conversion stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransformPropertyInterceptor_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransformPropertyInterceptor equality stub, using two default-null operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransformPropertyInterceptor_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransformPropertyInterceptor inequality stub. The discarded result for two nulls is
        /// false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransformPropertyInterceptor_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransitionManager bool-conversion stub. Converting default gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionManager_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransitionManager equality stub. Operands and invoker type are the same as in every
        /// other equality stub here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionManager_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TransitionManager inequality stub, comparing two nulls with !=.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionManager_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TreasureHuntController bool-conversion stub. It takes no input and touches no fields, so
        /// calling it more than once changes nothing.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TreasureHuntController_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TreasureHuntController equality stub. The true result of comparing two nulls is
        /// discarded.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TreasureHuntController_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TreasureHuntController inequality stub. The false result of comparing two nulls is
        /// discarded.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TreasureHuntController_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TreasureHuntOrb bool-conversion stub, built on the one-operand, bool-result invoker
        /// form.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TreasureHuntOrb_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TreasureHuntOrb equality stub on UnityEngine.Object's == operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TreasureHuntOrb_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// TreasureHuntOrb inequality stub on UnityEngine.Object's != operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TreasureHuntOrb_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// AlwaysOnTopUI bool-conversion stub. arg0 stays null, so the cast evaluates to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void AlwaysOnTopUI_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// AlwaysOnTopUI equality stub. Both locals are null, so == evaluates to true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void AlwaysOnTopUI_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// AlwaysOnTopUI inequality stub. Both locals are null, so != evaluates to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void AlwaysOnTopUI_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// BreakableProps bool-conversion stub, following the same pattern as the others: local,
        /// cast, invoker, then two Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void BreakableProps_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// BreakableProps equality stub. Since the operands are typed as the base class, the
        /// component type plays no part in which operator runs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void BreakableProps_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// BreakableProps inequality stub with two null operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void BreakableProps_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CanvasCameraSetup bool-conversion stub. The target passed to both Invoke calls is null,
        /// in keeping with a static operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasCameraSetup_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CanvasCameraSetup equality stub using the three-type-argument invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasCameraSetup_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CanvasCameraSetup inequality stub. For null against null the result is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasCameraSetup_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CanvasSorting bool-conversion stub. A null reference converts to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasSorting_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CanvasSorting equality stub. A null compared with null yields true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasSorting_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CanvasSorting inequality stub. A null compared with null yields false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasSorting_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Cheatbutton bool-conversion stub, holding the same three steps: conversion, invoker
        /// construction, then the typed and target-only Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Cheatbutton_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Cheatbutton equality stub. The discarded comparison and the two Invoke calls together
        /// cover the operator and the invoker overloads for its signature.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Cheatbutton_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Cheatbutton inequality stub on two default values.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Cheatbutton_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ClothExplodeHandler bool-conversion stub. Only locals are used, so nothing outside the
        /// method is read or changed.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ClothExplodeHandler_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ClothExplodeHandler equality stub with two null UnityEngine.Object operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ClothExplodeHandler_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ClothExplodeHandler inequality stub. The operator result, false here, is not kept.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ClothExplodeHandler_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CurrencyRecorder bool-conversion stub. The cast of the null local gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CurrencyRecorder_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CurrencyRecorder equality stub, bound to UnityEngine.Object's == rather than to any
        /// operator on a derived type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CurrencyRecorder_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CurrencyRecorder inequality stub, bound in the same way to UnityEngine.Object's !=.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CurrencyRecorder_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DestroyOnFinish bool-conversion stub. The invoker is constructed with default, so it
        /// holds no method passed in from here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DestroyOnFinish_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DestroyOnFinish equality stub. Comparing two nulls gives true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DestroyOnFinish_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DestroyOnFinish inequality stub. Comparing two nulls gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DestroyOnFinish_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DisableOnFinish bool-conversion stub, mirroring the DestroyOnFinish one.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DisableOnFinish_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DisableOnFinish equality stub on default operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DisableOnFinish_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DisableOnFinish inequality stub on default operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DisableOnFinish_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DPSDisplay bool-conversion stub. A null operand yields false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DPSDisplay_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DPSDisplay equality stub sharing the (Object, Object) to bool invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DPSDisplay_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// DPSDisplay inequality stub. The discarded result for two nulls is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DPSDisplay_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ExpBar bool-conversion stub. The invoker's two type arguments match the conversion's
        /// single operand and bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ExpBar_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ExpBar equality stub. For two null operands, == gives true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ExpBar_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ExpBar inequality stub. For two null operands, != gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ExpBar_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ExpGainDisplay bool-conversion stub, the last conversion stub in the class, with the
        /// same null-to-false cast.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ExpGainDisplay_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ExpGainDisplay equality stub. The typed Invoke gets null as target plus both operands,
        /// then the target-only call follows.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ExpGainDisplay_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ExpGainDisplay inequality stub, the last method in the class, following the same pattern
        /// of a discarded != on two nulls and two Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ExpGainDisplay_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
    }
}
