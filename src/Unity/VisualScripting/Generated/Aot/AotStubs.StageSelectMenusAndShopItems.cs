/*
 * Keeps the equality, inequality and bool-conversion operators of UnityEngine.Object, along with
 * StaticFunctionInvoker types closed over those operator signatures, reachable in ahead-of-time
 * builds. In those builds, code stripping can drop members, and a generic instantiation must be
 * referenced in code to exist at runtime. Each [Preserve] method is a self-contained stub: it sets
 * null locals, applies one operator to them, builds an invoker whose type arguments match that
 * operator's parameters and result, and calls two Invoke overloads on it. The stubs share no state
 * and need no call order. One-operand stubs cover the bool conversion; two-operand stubs cover ==
 * and !=.
 */
using UnityEngine;
using System;
using Unity.VisualScripting;
using Unity.VisualScripting.Generated.Aot;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Both operands are typed UnityEngine.Object, so the == below binds to the operator
        /// UnityEngine.Object declares, because C# chooses an operator from the operands' static
        /// types. The type named in the method name does not take part in that choice.
        /// </summary>
        [Preserve]
        public static void ShopUpgradeHandler_op_Equality()
        {
            // Both operands start as null. Under UnityEngine.Object's ==, two null references
            // compare equal, so value would be true.
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            bool value = leftOperand == rightOperand;
            // The type arguments follow the operator's shape: two UnityEngine.Object parameter
            // types first, and bool last as the result type.
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The first argument is the target, which is null as it is for any static member. The
            // two operands follow as typed arguments, so this line references the strongly typed
            // Invoke path of this closed invoker type.
            instance.Invoke(null, leftOperand, rightOperand);
            // Only the target is passed here. This references the Invoke overload that accepts
            // that shape on the same closed type, alongside the typed call above.
            instance.Invoke(null);
        }
        /// <summary>
        /// Same layout as the stub above, but it references != instead of ==. The invoker type is
        /// identical because both operators take two UnityEngine.Object values and return bool.
        /// </summary>
        [Preserve]
        public static void ShopUpgradeHandler_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // UnityEngine.Object's != is the negation of its ==, so two null operands give false
            // here.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Covers the implicit conversion from UnityEngine.Object to bool. That conversion takes
        /// one operand, so the invoker below has one parameter type instead of two.
        /// </summary>
        [Preserve]
        public static void ShopItemTotalDisplay_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // The cast runs UnityEngine.Object's implicit bool operator, which reports whether the
            // object exists. A null reference gives false, and so does an object that has been
            // destroyed.
            bool value = (bool)leftOperand;
            // Two type arguments this time: UnityEngine.Object for the single operand and bool for
            // the result.
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Null target and one typed operand, matching the one-parameter conversion.
            instance.Invoke(null, leftOperand);
            // The target-only call references the second Invoke overload of this one-parameter
            // invoker type.
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub, with the same layout as the first stub in the class.
        /// </summary>
        [Preserve]
        public static void ShopItemTotalDisplay_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // UnityEngine.Object's == treats a destroyed object as equal to null. For example,
            // comparing a destroyed object with null yields true even though the C# reference is
            // not null; here both sides are plain nulls.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for the same type name, built on the same two-parameter invoker.
        /// </summary>
        [Preserve]
        public static void ShopItemTotalDisplay_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // With both sides null, != yields false. It would yield true only if exactly one side
            // referred to a live object.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; the pattern runs one operand, then one invoker, then two Invoke calls.
        /// </summary>
        [Preserve]
        public static void ShopItemUnlocker_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // The explicit cast syntax still selects the implicit bool operator, because that is
            // the only conversion from UnityEngine.Object to bool the cast can use.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub that references the same operator as every other == stub here, because the
        /// operand types are the same.
        /// </summary>
        [Preserve]
        public static void ShopItemUnlocker_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Null against null gives true for this operator, the same result as a plain reference
            // comparison in this case.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub; nothing carries over from the previous stubs, since every local is
        /// created and discarded within the method.
        /// </summary>
        [Preserve]
        public static void ShopItemUnlocker_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The result is kept in a local only so that the operator appears in a statement the
            // compiler must bind.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub. The [Preserve] attribute on each method keeps the stub itself from
        /// being removed by code stripping, which in turn keeps what it references.
        /// </summary>
        [Preserve]
        public static void AutoSelectFirstButton_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // A null operand makes the conversion false, so value is false here.
            bool value = (bool)leftOperand;
            // The closed type StaticFunctionInvoker<UnityEngine.Object, bool> is the same one
            // built by every conversion stub in this class.
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub built on the two-parameter invoker form.
        /// </summary>
        [Preserve]
        public static void AutoSelectFirstButton_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // UnityEngine.Object == null versus null gives true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub built on the same invoker type as the equality stub just above.
        /// </summary>
        [Preserve]
        public static void AutoSelectFirstButton_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // null != null gives false under UnityEngine.Object's operator.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; it has the same one-parameter shape as the other conversion stubs.
        /// </summary>
        [Preserve]
        public static void DepartMenuUIFocus_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // This evaluates to false because the operand is null.
            bool value = (bool)leftOperand;
            // Passing null to the constructor still names the closed generic type, which is what
            // this line contributes.
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void DepartMenuUIFocus_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Both operands are null, so the comparison yields true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void DepartMenuUIFocus_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Yields false, because the two null operands are equal.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void StageButton_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // The existence check on null yields false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub; its invoker takes two UnityEngine.Object arguments and returns bool.
        /// </summary>
        [Preserve]
        public static void StageButton_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The call passes the target first and then the operands in left-then-right order,
            // matching the invoker's type argument order.
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void StageButton_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // This evaluates to false for two nulls.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void StagePanel_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // Null converts to false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void StagePanel_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // true for null == null.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void StagePanel_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // false for null != null.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void StageSelection_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // Null yields false here, as it does for a destroyed object.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void StageSelection_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Both sides are null, so the result is true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void StageSelection_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The negated equality gives false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void StageSelectScreen_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // A null operand gives false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void StageSelectScreen_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls compare equal.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void StageSelectScreen_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls give false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void ToggleObjectEnabler_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // This is false because nothing is referenced.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void ToggleObjectEnabler_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // true for two nulls.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void ToggleObjectEnabler_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // false for two nulls.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void UITransitionController_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // A null operand gives false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void UITransitionController_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // null == null is true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void UITransitionController_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // null != null is false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void JoeyDamageIndicator_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // A null operand gives false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void JoeyDamageIndicator_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls compare equal.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void JoeyDamageIndicator_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // This evaluates to false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void LongPressTrigger_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // Null yields false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void LongPressTrigger_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The result is true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void LongPressTrigger_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The result is false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void MenuTimelineController_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // Null converts to false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void MenuTimelineController_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls give true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void MenuTimelineController_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls give false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void MyGameUIManager_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // A null operand yields false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void MyGameUIManager_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // null == null gives true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void MyGameUIManager_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // null != null gives false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void ObjectToggler_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // Null yields false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void ObjectToggler_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The result is true for two nulls.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void ObjectToggler_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The result is false for two nulls.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void QuickUITest_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // A null operand gives false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void QuickUITest_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls compare equal.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void QuickUITest_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // This evaluates to false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub. The operand type is still UnityEngine.Object, so the same conversion
        /// operator is referenced.
        /// </summary>
        [Preserve]
        public static void RandomMessageDataSO_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // Null converts to false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void RandomMessageDataSO_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The result is true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void RandomMessageDataSO_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // The result is false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub.
        /// </summary>
        [Preserve]
        public static void RandomMessageDisplayer_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // Null yields false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void RandomMessageDisplayer_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls give true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void RandomMessageDisplayer_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // Two nulls give false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; it follows the same steps as every other conversion stub in the class.
        /// </summary>
        [Preserve]
        public static void RewiredActionListener_op_Implicit()
        {
            UnityEngine.Object leftOperand = null;

            // A null operand gives false.
            bool value = (bool)leftOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void RewiredActionListener_op_Equality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // null == null is true.
            bool value = leftOperand == rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            instance.Invoke(null);
        }
        /// <summary>
        /// Inequality stub, the last one in the class, with the same two-parameter invoker as the
        /// others.
        /// </summary>
        [Preserve]
        public static void RewiredActionListener_op_Inequality()
        {
            UnityEngine.Object leftOperand = null;
            UnityEngine.Object rightOperand = null;

            // null != null is false.
            bool value = leftOperand != rightOperand;
            var instance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            instance.Invoke(null, leftOperand, rightOperand);
            // As in every stub, this target-only call references the remaining Invoke overload on
            // the closed invoker type.
            instance.Invoke(null);
        }
    }
}
