/*
 * Keeps UnityEngine.Object's truth-test, equality and inequality operators referenced, together
 * with matching StaticFunctionInvoker closed generic types, so they survive stripping and are
 * compiled ahead of time. Each method is marked Preserve and sets its operands to default, which
 * is null. It then applies one operator, boxes the result into a local that is never read, builds
 * an invoker shaped like that operator and calls Invoke twice. The methods share no state, need no
 * call order and return nothing. Every operand is typed UnityEngine.Object whatever the method's
 * name prefix, so all of them exercise the same three operators of that base class.
 */
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve tells Unity's managed code stripping to keep this method. Through it, the
		/// operator and the closed invoker type it mentions stay referenced too.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FirstRunSceneSelector_op_Inequality()
		{
			// default for a reference type is null, so both operands are null. Only their static
			// type matters, because it selects UnityEngine.Object's overloaded operator.
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// With both operands null, Unity's != yields false, so val0 holds a boxed false. The
			// line exists to reference the operator; nothing reads the result.
			object val0 = (arg0 != arg1);
			// The type arguments follow the operator's signature: two UnityEngine.Object
			// parameters, then a bool result. Changing an operand type would close a different
			// generic type.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The first argument is null because a static operator has no instance. The two
			// operands follow in the operator's parameter order.
			invoker.Invoke(null, arg0, arg1);
			// This second call shape passes only the leading null and no operands. Nothing depends
			// on what either call returns.
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void AnimationControlButton_op_Implicit()
		{
			// The truth-test conversion takes a single operand, so only one local is needed.
			UnityEngine.Object arg0 = default;
			// UnityEngine.Object converts to true only for a live object. For this null operand it
			// yields false, which is boxed into val0. A destroyed object would also give false.
			object val0 = (bool)arg0;
			// Two type arguments here rather than three: one UnityEngine.Object parameter and a
			// bool result, matching the conversion's shape.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The lone operand follows the null first argument.
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void AnimationControlButton_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Unity's == treats two nulls as equal, so val0 holds a boxed true. It also reports a
			// destroyed object as equal to null, which a plain reference comparison would not.
			object val0 = (arg0 == arg1);
			// This is the same closed invoker type as in the inequality stubs. Both operators
			// share one signature, so within a triple only the evaluated operator differs.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void AnimationControlButton_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Inequality is the negation of Unity's ==. With two null operands it gives false, the
			// opposite of the equality stub above.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The name prefix is not used anywhere in the body. Renaming it changes nothing about
		/// which operator or invoker type is referenced.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CGView_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// This is the same conversion as in every _op_Implicit stub: UnityEngine.Object to
			// bool, false here since arg0 is null.
			object val0 = (bool)arg0;
			// This closed type already appears in earlier stubs, so repeating it here adds no new
			// generic instantiation.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CGView_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// This is a boxed true: two null UnityEngine.Object references compare equal under
			// Unity's operator.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The operands are passed in declaration order. That order matters only to keep the
			// call matching the invoker's parameter list.
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CGView_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// A boxed false, since both sides are null and Unity's != is the inverse of its ==.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void GalleryViewerAlphaController_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// For a live object this would box true. The null default always gives false, and the
			// line is there only for the reference to the conversion.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void GalleryViewerAlphaController_op_Equality()
		{
			// Each triple keeps the same pattern: one operand for the conversion and two for each
			// comparison, all left at null.
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The call passes two operands for the three-argument invoker shape. The bool type
			// argument describes only the result and takes no argument slot.
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void GalleryViewerAlphaController_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Inequality, like equality, takes UnityEngine.Object on both sides. No overload
			// specific to a derived type is picked, because the operands are declared as the base
			// class.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CheatToggle_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Evaluates Unity's truth test on null, giving false. A derived type declared as the
			// operand would still resolve to this base-class conversion unless it defined its own.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CheatToggle_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Same invoke pattern as every equality stub: a null first argument, then both
			// operands.
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CheatToggle_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ColliderButton_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// The cast is explicit syntax for the implicit conversion UnityEngine.Object defines
			// to bool, and the result is boxed at once into object.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ColliderButton_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Unity's == on two nulls gives true. val0 stays a boxed bool of that value and is
			// dropped when the method ends.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ColliderButton_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			object val0 = (arg0 != arg1);
			// The three-parameter closed type is shared by all the == and != stubs in this class.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CharacterShowreel_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// The truth test of a null reference gives false, so val0 is a boxed false.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CharacterShowreel_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// A boxed true for two null operands. Comparing a destroyed object against null would
			// also give true under Unity's rules.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CharacterShowreel_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Same argument order as the equality stub of this triple: the null first argument,
			// then arg0, then arg1.
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShowreelCharacterDatabase_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// The conversion result is false for the default null operand. The cast is not a type
			// check on arg0.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShowreelCharacterDatabase_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Both sides are default, so this evaluates to true under Unity's equality.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShowreelCharacterDatabase_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Evaluates to false for two nulls, mirroring the equality result just above.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShowreelCharacterPickerUI_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false, the result of Unity's bool conversion on a null UnityEngine.Object.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShowreelCharacterPickerUI_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The operands are passed positionally to match the invoker's two UnityEngine.Object
			// type arguments.
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShowreelCharacterPickerUI_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false, because two nulls are equal under Unity's operator and != negates that.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SimpleCharacterStatsDisplay_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// As in the other conversion stubs, this boxes false for null. The value feeds
			// nothing.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SimpleCharacterStatsDisplay_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true for the null pair.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SimpleCharacterStatsDisplay_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false for the null pair.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void InnUnlockNotification_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// The conversion yields false on null. The invoker below has the matching
			// one-parameter, bool-result shape.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void InnUnlockNotification_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true: Unity's equality on two null references.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void InnUnlockNotification_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false: Unity's inequality on two null references.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void MenuToggleResetter_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false from the bool conversion of a null reference.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void MenuToggleResetter_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true, the equality of two nulls.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void MenuToggleResetter_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false, the inequality of two nulls.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CurrencyAdder_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false: the truth test of a null UnityEngine.Object.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CurrencyAdder_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true for two null operands.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CurrencyAdder_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false for two null operands.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CurrencyDisplay_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false from the conversion, as arg0 is null.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CurrencyDisplay_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true under Unity's ==.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CurrencyDisplay_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false under Unity's !=.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void LevelIndicator_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false, since no live object is present.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void LevelIndicator_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true: both references are null.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void LevelIndicator_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false: both references are null.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopConfirmationPanel_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false from converting null to bool.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopConfirmationPanel_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true from comparing two nulls.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopConfirmationPanel_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false from comparing two nulls with !=.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopMenuManager_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false: the null operand is not a live object.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopMenuManager_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true for the null pair under Unity's equality.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopMenuManager_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false for the null pair under Unity's inequality.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopPassiveConditionalDisplay_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false, the conversion result for null.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopPassiveConditionalDisplay_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true, because equal nulls compare equal.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopPassiveConditionalDisplay_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false, because equal nulls are not unequal.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopRerollConditionalDisplay_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false for the null operand.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopRerollConditionalDisplay_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true for both nulls.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopRerollConditionalDisplay_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false for both nulls.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopUpgrade_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false: the truth test on a null reference.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopUpgrade_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes true: two nulls are equal under Unity's ==.
			object val0 = (arg0 == arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ShopUpgrade_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Boxes false: two nulls are not unequal under Unity's !=.
			object val0 = (arg0 != arg1);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Follows the same pattern as the other conversion stubs: one null UnityEngine.Object
		/// operand and an invoker with one parameter and a bool result.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ShopUpgradeHandler_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// Boxes false. Like every val0 in this class, the value is never read.
			object val0 = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// This is the same operand-free call shape that ends every stub in the class.
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
	}
}
