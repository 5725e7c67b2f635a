/*
 * Keeps UnityEngine.Object's operator paths reachable for ahead-of-time compilation. Each
 * preserved static method evaluates one operator on null Object references: the implicit bool
 * conversion, == or !=. It then builds a StaticFunctionInvoker closed over that operator's
 * parameter and return types and calls two of its Invoke overloads. The methods take no arguments,
 * share no state and return nothing, so the order they run in does not matter and no data passes
 * between them. What counts is that the operator calls and the closed generic invoker types appear
 * in compiled code; every computed value is discarded. The method name prefixes differ, but every
 * body works on UnityEngine.Object itself.
 */
using System;
using System.Reflection;

using UnityEngine;
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve tells Unity's managed code stripping to keep this method even though nothing in
        /// this file calls it, and keeping the method keeps the operator and generic references
        /// inside its body.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraBreathing_op_Inequality()
        {
            // default for a reference type is null, so a and b need no live scene object; the
            // method only needs values of the right static type to feed into the operator and the
            // Invoke calls.
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // A bare a != b is not a valid C# statement, so the result is assigned to the discard;
            // the operator call stays in the body while its value, false for two nulls under
            // Unity's !=, is dropped.
            _ = (a != b);
            // The three type arguments read as first parameter, second parameter, result, matching
            // the operator's (Object, Object) to bool signature; default(MethodInfo) is null, so
            // no method is bound here and only the closed generic type is being referenced.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            // The first argument is the call target, null because the operator is static; a and b
            // then go through the typed two-operand overload.
            invoker0.Invoke(null, a, b);
            // Passing only the target resolves to a different Invoke overload than the typed call
            // above, so both call paths of this closed invoker type appear in the method.
            invoker0.Invoke(null);
        }
        /// <summary>
        /// Covers the implicit Object-to-bool conversion, the one-operand case, so its invoker
        /// below carries two type arguments instead of three.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraMovement_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The (bool) cast spells out the user-defined implicit conversion at this spot;
            // Unity's conversion is true only for an existing, not destroyed object, so for this
            // null it gives false.
            _ = (bool)(a);
            // Here the type arguments read as parameter then result, mirroring the conversion's
            // Object to bool signature; if that signature changed, these type arguments would have
            // to follow it, or the closed type referenced here would no longer be the one used at
            // run time.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            // The typed overload takes the target and exactly one Object, matching the
            // conversion's single operand.
            invoker1.Invoke(null, a);
            // Target-only call, reaching the untyped Invoke overload of this two-type-argument
            // invoker.
            invoker1.Invoke(null);
        }
        /// <summary>
        /// Same shape as the inequality stub at the top of the class, with == in place of !=.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraMovement_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Unity's == treats two null references as equal, so this evaluates to true; a
            // destroyed object would also compare equal to null, a case these null inputs never
            // reach.
            _ = (a == b);
            // Equality and inequality share the closed type StaticFunctionInvoker<Object, Object,
            // Boolean>, so this line names the same generic instantiation as invoker0.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker2.Invoke(null, a, b);
            invoker2.Invoke(null);
        }
        /// <summary>
        /// With this method, CameraMovement has all three stubs: conversion, equality and
        /// inequality.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraMovement_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // a and b are typed as UnityEngine.Object rather than object, so the compiler binds
            // Unity's overloaded != here; with object-typed locals the same expression would
            // become a plain reference comparison and Unity's operator would not be referenced.
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker3 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker3.Invoke(null, a, b);
            // The target-only call passes no operands at all, so it does not depend on a or b
            // being assigned.
            invoker3.Invoke(null);
        }
        /// <summary>
        /// CameraShake follows the same three-method pattern, as does every later prefix up to
        /// SpriteFlip.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraShake_op_Implicit()
        {
            UnityEngine.Object a = default;
            // Comparing or converting null through Unity's static operators never dereferences the
            // operand, so this line cannot throw a NullReferenceException even though a is null.
            _ = (bool)(a);
            // invoker4 exists only as a local and is never stored elsewhere, so it becomes
            // unreachable when the method returns.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker4 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker4.Invoke(null, a);
            invoker4.Invoke(null);
        }
        /// <summary>
        /// Two-operand equality again; the result is true for the two nulls, and nothing branches
        /// on it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraShake_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker5 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            // Invoke returns a value that this statement ignores; a bare method call is a valid
            // statement, unlike a bare operator expression, which is why only the operator lines
            // need the discard.
            invoker5.Invoke(null, a, b);
            invoker5.Invoke(null);
        }
        /// <summary>
        /// Closes the CameraShake set with the != case.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraShake_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The discard does not declare a variable, so several _ = lines in one method would
            // not clash.
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker6 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker6.Invoke(null, a, b);
            invoker6.Invoke(null);
        }
        /// <summary>
        /// Same body as CameraShake_op_Implicit; only the method name and the local name differ, so
        /// a change to the conversion stub's shape has to be carried to every copy to keep them
        /// consistent.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraTriggerZone_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            // The invoker locals are numbered through the class from invoker0 upward; each is
            // scoped to its own method, so a new stub can reuse any name without a clash.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker7 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker7.Invoke(null, a);
            invoker7.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CameraTriggerZone_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // For the two null operands this is true; the value stays unused.
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker8 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker8.Invoke(null, a, b);
            invoker8.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CameraTriggerZone_op_Inequality()
        {
            // Both operands are null by default, so this method sees the same inputs and takes the
            // same path on every run.
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker9 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker9.Invoke(null, a, b);
            invoker9.Invoke(null);
        }
        /// <summary>
        /// The conversion stub for EscalatingCameraShake works on UnityEngine.Object like every
        /// other stub here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void EscalatingCameraShake_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            // System.Boolean is the same type as bool, so the result type argument matches the
            // conversion operator's return type exactly.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker10 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker10.Invoke(null, a);
            invoker10.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void EscalatingCameraShake_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker11 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker11.Invoke(null, a, b);
            invoker11.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void EscalatingCameraShake_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Evaluates to false for two nulls, the negation of the == stub just above.
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker12 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker12.Invoke(null, a, b);
            invoker12.Invoke(null);
        }
        /// <summary>
        /// Start of the LayeredObjectsCamera set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LayeredObjectsCamera_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker13 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker13.Invoke(null, a);
            invoker13.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void LayeredObjectsCamera_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker14 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker14.Invoke(null, a, b);
            invoker14.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void LayeredObjectsCamera_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            // Invoke's target parameter is object, so this null is an ordinary null reference;
            // Unity's overloaded == plays no part in how it is passed.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker15 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker15.Invoke(null, a, b);
            invoker15.Invoke(null);
        }
        /// <summary>
        /// ShakeTester set, same three shapes in the same order: conversion, equality, inequality.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ShakeTester_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker16 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker16.Invoke(null, a);
            invoker16.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void ShakeTester_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker17 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker17.Invoke(null, a, b);
            invoker17.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void ShakeTester_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker18 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker18.Invoke(null, a, b);
            invoker18.Invoke(null);
        }
        /// <summary>
        /// TilemapTrigger set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TilemapTrigger_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker19 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker19.Invoke(null, a);
            invoker19.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void TilemapTrigger_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker20 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker20.Invoke(null, a, b);
            invoker20.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void TilemapTrigger_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The operands are declared as UnityEngine.Object just before use, so the compiler
            // picks the overload from those static types alone.
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker21 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker21.Invoke(null, a, b);
            invoker21.Invoke(null);
        }
        /// <summary>
        /// UICam set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UICam_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker22 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            // The typed overload is chosen at compile time from a's static type; for this
            // one-operand invoker it takes the target plus one argument.
            invoker22.Invoke(null, a);
            invoker22.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void UICam_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker23 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker23.Invoke(null, a, b);
            invoker23.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void UICam_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker24 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker24.Invoke(null, a, b);
            invoker24.Invoke(null);
        }
        /// <summary>
        /// CharacterAvatarData set; its bodies are the same as those of the camera-related stubs
        /// above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CharacterAvatarData_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker25 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker25.Invoke(null, a);
            invoker25.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CharacterAvatarData_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Gives true here too; the comparison takes UnityEngine.Object operands whatever the
            // prefix of the method name.
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker26 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker26.Invoke(null, a, b);
            invoker26.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CharacterAvatarData_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker27 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker27.Invoke(null, a, b);
            invoker27.Invoke(null);
        }
        /// <summary>
        /// CubismPartAlphaController set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CubismPartAlphaController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker28 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker28.Invoke(null, a);
            invoker28.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CubismPartAlphaController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker29 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker29.Invoke(null, a, b);
            invoker29.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CubismPartAlphaController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            // One invoker object is allocated per run of this method; the two Invoke calls reuse
            // it.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker30 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker30.Invoke(null, a, b);
            invoker30.Invoke(null);
        }
        /// <summary>
        /// AnimationResetter set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void AnimationResetter_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker31 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker31.Invoke(null, a);
            invoker31.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void AnimationResetter_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker32 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker32.Invoke(null, a, b);
            invoker32.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void AnimationResetter_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker33 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker33.Invoke(null, a, b);
            invoker33.Invoke(null);
        }
        /// <summary>
        /// BossCutsceneIntegration set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void BossCutsceneIntegration_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker34 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker34.Invoke(null, a);
            invoker34.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void BossCutsceneIntegration_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker35 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker35.Invoke(null, a, b);
            invoker35.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void BossCutsceneIntegration_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker36 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker36.Invoke(null, a, b);
            invoker36.Invoke(null);
        }
        /// <summary>
        /// CutsceneController set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CutsceneController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker37 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker37.Invoke(null, a);
            invoker37.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CutsceneController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker38 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker38.Invoke(null, a, b);
            invoker38.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void CutsceneController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker39 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker39.Invoke(null, a, b);
            invoker39.Invoke(null);
        }
        /// <summary>
        /// Live2DAnimationLoopController set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Live2DAnimationLoopController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker40 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker40.Invoke(null, a);
            invoker40.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DAnimationLoopController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker41 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker41.Invoke(null, a, b);
            invoker41.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DAnimationLoopController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker42 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker42.Invoke(null, a, b);
            invoker42.Invoke(null);
        }
        /// <summary>
        /// Live2DController set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Live2DController_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker43 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker43.Invoke(null, a);
            invoker43.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker44 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker44.Invoke(null, a, b);
            invoker44.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker45 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker45.Invoke(null, a, b);
            invoker45.Invoke(null);
        }
        /// <summary>
        /// Live2DPhysicsIsolator set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Live2DPhysicsIsolator_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker46 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker46.Invoke(null, a);
            invoker46.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DPhysicsIsolator_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker47 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker47.Invoke(null, a, b);
            invoker47.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DPhysicsIsolator_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker48 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker48.Invoke(null, a, b);
            invoker48.Invoke(null);
        }
        /// <summary>
        /// Live2DUnscaledTime set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Live2DUnscaledTime_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker49 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker49.Invoke(null, a);
            invoker49.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DUnscaledTime_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker50 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker50.Invoke(null, a, b);
            invoker50.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Live2DUnscaledTime_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker51 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker51.Invoke(null, a, b);
            invoker51.Invoke(null);
        }
        /// <summary>
        /// PlayerSpriteFlip set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PlayerSpriteFlip_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker52 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker52.Invoke(null, a);
            invoker52.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void PlayerSpriteFlip_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker53 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker53.Invoke(null, a, b);
            invoker53.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void PlayerSpriteFlip_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker54 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker54.Invoke(null, a, b);
            invoker54.Invoke(null);
        }
        /// <summary>
        /// SpriteFlip set, the last prefix in the class with all three stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpriteFlip_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)(a);
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker55 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker55.Invoke(null, a);
            invoker55.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void SpriteFlip_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker56 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker56.Invoke(null, a, b);
            invoker56.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void SpriteFlip_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker57 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(MethodInfo));
            invoker57.Invoke(null, a, b);
            invoker57.Invoke(null);
        }
        /// <summary>
        /// EnemyKnockbackDebugger has just this conversion stub; it has the same shape as the other
        /// single-operand methods.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void EnemyKnockbackDebugger_op_Implicit()
        {
            UnityEngine.Object a = default;
            // null converts to false under Unity's bool conversion; the discard keeps the call and
            // drops the value.
            _ = (bool)(a);
            // Two type arguments, parameter and result, because the conversion takes one operand.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker58 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(MethodInfo));
            // Typed call with the static target set to null and the single null Object.
            invoker58.Invoke(null, a);
            // Target-only call, so both Invoke overloads of this closed type appear in the last
            // method as well.
            invoker58.Invoke(null);
        }
}
}
