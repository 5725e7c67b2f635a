/*
 * Keeps references to UnityEngine.Object's implicit bool conversion and its == and != operators,
 * each paired with a StaticFunctionInvoker built with matching type arguments. Every method is
 * parameterless and static, carries [Preserve] so Unity's code stripping keeps it, and puts its
 * results only into unused locals. Each name has a type prefix, but the bodies work only with
 * UnityEngine.Object, so stubs with different prefixes reference the same operators and invoker
 * instantiations. The methods share no state, none calls another, and no call order is needed.
 */
using System;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Conversion stub under the LevelDisplay prefix. [Preserve] keeps this uncalled method,
        /// and so everything its body references, through Unity's managed code stripping.
        /// </summary>
        [Preserve]
        public static void LevelDisplay_op_Implicit()
        {
            // This typed null local gives the cast below a UnityEngine.Object operand. Its value
            // does not change which operator is referenced.
            UnityEngine.Object o = null;
            // UnityEngine.Object's bool conversion is true only for a non-null reference to a live
            // object. With o null, as here, it gives false, and the result is never read.
            var value = (bool)o;
            // The two type arguments, a UnityEngine.Object input and a bool result, match the
            // conversion above. The null constructor argument is passed as it stands.
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // This call passes null as the target, the form for a static member, followed by the
            // one typed argument.
            boolReturn.Invoke(null, o);
            // The target-only call shape is also referenced for this instantiation, so both Invoke
            // forms used here are kept together.
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub under the LevelDisplay prefix, referencing UnityEngine.Object's == and a
        /// two-operand invoker.
        /// </summary>
        [Preserve]
        public static void LevelDisplay_op_Equality()
        {
            // Both operands are typed null locals, so == binds to UnityEngine.Object's overload
            // rather than plain reference equality on object.
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // Worked case: null == null is true. A destroyed object compared with null is also
            // true, because Unity checks whether the native object is still alive, not just the
            // reference.
            var value = l == r;
            // The three type arguments are two UnityEngine.Object operands and a bool result, the
            // same shape as the == operator.
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The target is null, followed by both operands in the operator's order.
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub under the LevelDisplay prefix, the counterpart of the equality stub
        /// above.
        /// </summary>
        [Preserve]
        public static void LevelDisplay_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // != is the negation of Unity's ==, so the two nulls here give false, and a destroyed
            // object against null also gives false.
            var value = l != r;
            // Uses the same two-operand invoker instantiation as the equality stub, since both
            // operators take two UnityEngine.Object values and return bool.
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the LevelUpBatchDisplay prefix. The prefix changes only the method
        /// name, since the body still uses UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void LevelUpBatchDisplay_op_Implicit()
        {
            UnityEngine.Object o = null;
            // For a reference to a destroyed object, this cast gives false even though the
            // reference itself is not null.
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the LevelUpBatchDisplay prefix, with the same operand and invoker
        /// types as the LevelDisplay one.
        /// </summary>
        [Preserve]
        public static void LevelUpBatchDisplay_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // Worked case: two different live objects compare false, because Unity's == compares
            // object identity, not field values.
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the LevelUpBatchDisplay prefix.
        /// </summary>
        [Preserve]
        public static void LevelUpBatchDisplay_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // Two different live objects give true here, the reverse of the equality case above.
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the MenuSuspendTrigger prefix, keeping the one-argument bool invoker
        /// shape.
        /// </summary>
        [Preserve]
        public static void MenuSuspendTrigger_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the MenuSuspendTrigger prefix.
        /// </summary>
        [Preserve]
        public static void MenuSuspendTrigger_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // Worked case: with l null and r a live object, the result is false.
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the MenuSuspendTrigger prefix.
        /// </summary>
        [Preserve]
        public static void MenuSuspendTrigger_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // With l null and r a live object, != gives true.
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the ScoreManager prefix. Its cast and invoker match every other
        /// conversion stub in this class.
        /// </summary>
        [Preserve]
        public static void ScoreManager_op_Implicit()
        {
            UnityEngine.Object o = null;
            // A live object gives true here, so a conditional written on the object itself takes
            // its true branch.
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the ScoreManager prefix.
        /// </summary>
        [Preserve]
        public static void ScoreManager_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // Worked case: the same live object on both sides gives true.
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the ScoreManager prefix.
        /// </summary>
        [Preserve]
        public static void ScoreManager_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // The same live object on both sides gives false.
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the SelfDestruct prefix.
        /// </summary>
        [Preserve]
        public static void SelfDestruct_op_Implicit()
        {
            UnityEngine.Object o = null;
            // After the object behind o is destroyed, this cast switches from true to false
            // without o being reassigned.
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the SelfDestruct prefix.
        /// </summary>
        [Preserve]
        public static void SelfDestruct_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // A reference to a destroyed object compared with a null reference gives true under
            // Unity's ==.
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the SelfDestruct prefix.
        /// </summary>
        [Preserve]
        public static void SelfDestruct_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            // A destroyed object against null gives false here, matching the equality case above.
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the SetCanvasCamera prefix.
        /// </summary>
        [Preserve]
        public static void SetCanvasCamera_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the SetCanvasCamera prefix. The operands stay typed as
        /// UnityEngine.Object, not as any derived type.
        /// </summary>
        [Preserve]
        public static void SetCanvasCamera_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the SetCanvasCamera prefix.
        /// </summary>
        [Preserve]
        public static void SetCanvasCamera_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the Suspend prefix.
        /// </summary>
        [Preserve]
        public static void Suspend_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            // This invoker instantiation is identical to the one in every other conversion stub
            // here.
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the Suspend prefix.
        /// </summary>
        [Preserve]
        public static void Suspend_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the Suspend prefix.
        /// </summary>
        [Preserve]
        public static void Suspend_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the TextStyleSO prefix. It still uses UnityEngine.Object as the
        /// operand, the base of both components and assets.
        /// </summary>
        [Preserve]
        public static void TextStyleSO_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the TextStyleSO prefix.
        /// </summary>
        [Preserve]
        public static void TextStyleSO_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the TextStyleSO prefix.
        /// </summary>
        [Preserve]
        public static void TextStyleSO_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the TimeController prefix.
        /// </summary>
        [Preserve]
        public static void TimeController_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the TimeController prefix.
        /// </summary>
        [Preserve]
        public static void TimeController_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the TimeController prefix.
        /// </summary>
        [Preserve]
        public static void TimeController_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the Timer prefix.
        /// </summary>
        [Preserve]
        public static void Timer_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the Timer prefix.
        /// </summary>
        [Preserve]
        public static void Timer_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the Timer prefix.
        /// </summary>
        [Preserve]
        public static void Timer_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the WinLoseScreenController prefix.
        /// </summary>
        [Preserve]
        public static void WinLoseScreenController_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the WinLoseScreenController prefix.
        /// </summary>
        [Preserve]
        public static void WinLoseScreenController_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the WinLoseScreenController prefix.
        /// </summary>
        [Preserve]
        public static void WinLoseScreenController_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the ContinueGameButton prefix.
        /// </summary>
        [Preserve]
        public static void ContinueGameButton_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the ContinueGameButton prefix.
        /// </summary>
        [Preserve]
        public static void ContinueGameButton_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the ContinueGameButton prefix.
        /// </summary>
        [Preserve]
        public static void ContinueGameButton_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the BossDebugGUI prefix.
        /// </summary>
        [Preserve]
        public static void BossDebugGUI_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the BossDebugGUI prefix.
        /// </summary>
        [Preserve]
        public static void BossDebugGUI_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the BossDebugGUI prefix.
        /// </summary>
        [Preserve]
        public static void BossDebugGUI_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the BossDebugGUISetup prefix.
        /// </summary>
        [Preserve]
        public static void BossDebugGUISetup_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the BossDebugGUISetup prefix.
        /// </summary>
        [Preserve]
        public static void BossDebugGUISetup_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the BossDebugGUISetup prefix.
        /// </summary>
        [Preserve]
        public static void BossDebugGUISetup_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the PlayerUnitDebugPanel prefix.
        /// </summary>
        [Preserve]
        public static void PlayerUnitDebugPanel_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the PlayerUnitDebugPanel prefix.
        /// </summary>
        [Preserve]
        public static void PlayerUnitDebugPanel_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the PlayerUnitDebugPanel prefix.
        /// </summary>
        [Preserve]
        public static void PlayerUnitDebugPanel_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the DialogueRewiredNavigationBridge prefix.
        /// </summary>
        [Preserve]
        public static void DialogueRewiredNavigationBridge_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the DialogueRewiredNavigationBridge prefix.
        /// </summary>
        [Preserve]
        public static void DialogueRewiredNavigationBridge_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the DialogueRewiredNavigationBridge prefix.
        /// </summary>
        [Preserve]
        public static void DialogueRewiredNavigationBridge_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the DialogueSettingsUIFocus prefix.
        /// </summary>
        [Preserve]
        public static void DialogueSettingsUIFocus_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the DialogueSettingsUIFocus prefix.
        /// </summary>
        [Preserve]
        public static void DialogueSettingsUIFocus_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the DialogueSettingsUIFocus prefix.
        /// </summary>
        [Preserve]
        public static void DialogueSettingsUIFocus_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the DropdownSortingLayerFix prefix.
        /// </summary>
        [Preserve]
        public static void DropdownSortingLayerFix_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the DropdownSortingLayerFix prefix.
        /// </summary>
        [Preserve]
        public static void DropdownSortingLayerFix_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the DropdownSortingLayerFix prefix.
        /// </summary>
        [Preserve]
        public static void DropdownSortingLayerFix_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the FadeOnToggle prefix.
        /// </summary>
        [Preserve]
        public static void FadeOnToggle_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the FadeOnToggle prefix.
        /// </summary>
        [Preserve]
        public static void FadeOnToggle_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the FadeOnToggle prefix.
        /// </summary>
        [Preserve]
        public static void FadeOnToggle_op_Inequality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l != r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the FirstRunSceneSelector prefix.
        /// </summary>
        [Preserve]
        public static void FirstRunSceneSelector_op_Implicit()
        {
            UnityEngine.Object o = null;
            var value = (bool)o;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, o);
            boolReturn.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the FirstRunSceneSelector prefix. Like the others, it discards its
        /// result and leaves no state behind.
        /// </summary>
        [Preserve]
        public static void FirstRunSceneSelector_op_Equality()
        {
            UnityEngine.Object l = null;
            UnityEngine.Object r = null;
            var value = l == r;
            var boolReturn = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            boolReturn.Invoke(null, l, r);
            boolReturn.Invoke(null);
        }
    }

}
