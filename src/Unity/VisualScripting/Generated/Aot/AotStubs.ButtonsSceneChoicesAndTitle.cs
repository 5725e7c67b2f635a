/*
 * Declares static stubs that use the bool conversion, == and != operators of UnityEngine.Object,
 * and build StaticFunctionInvoker instances for those same operator signatures, grouped by a
 * type-name prefix. Each stub starts from default(UnityEngine.Object), which is null, so the
 * operators only ever see null operands and every result is thrown away in a local. Each invoker
 * is built with null, and Invoke is then called twice: once with a target and the operands cast to
 * object, and once with only the target. This puts both call shapes of the closed generic type
 * into compiled code. The [Preserve] attribute on the class and on each method tells Unity's
 * managed code stripping to keep them, so these references survive in an ahead-of-time build. No
 * stub reads or writes a field of this class, so they can run in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
	[Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Stub for the bool conversion: it uses UnityEngine.Object's implicit bool operator and
		/// the closed type StaticFunctionInvoker&lt;UnityEngine.Object, bool&gt;. The
		/// AdvancedButton prefix only names the stub; the body calls no member of any other type.
		/// </summary>
		[Preserve]
		public static void AdvancedButton_op_Implicit()
		{
			// default(UnityEngine.Object) is null for a reference type, so no scene object or
			// component has to exist to run this body.
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			// Unity's implicit bool operator returns false for null and for a destroyed object, so
			// result is false here and is never read.
			bool result = (bool)arg0;
			// The constructor gets null as its only argument, and the instance is used only to put
			// the constructor and Invoke overloads of this closed generic type into compiled code.
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The null target fits a static operator, and arg0 is cast to object to match Invoke's
			// object-typed arguments, giving the one-operand call shape.
			invoker.Invoke(default(object), (object)arg0);
			// Calling the target-only overload as well puts the second Invoke shape into compiled
			// code for the same instantiation.
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// Equality stub: it uses Unity's overloaded == for two UnityEngine.Object operands and the
		/// two-operand type StaticFunctionInvoker&lt;UnityEngine.Object, UnityEngine.Object,
		/// bool&gt;.
		/// </summary>
		[Preserve]
		public static void AdvancedButton_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// With both operands null, Unity's == gives true. For live objects it compares
			// instance identity, and a destroyed object compares equal to null.
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The operands are passed in declared order, arg0 then arg1, matching the first two
			// type arguments of the invoker.
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// Inequality stub, the != counterpart. It uses the same invoker type as the Equality stub,
		/// so it adds a reference to the operator but no new generic instantiation.
		/// </summary>
		[Preserve]
		public static void AdvancedButton_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// Unity's != is the negation of its ==, so two null operands give false.
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// The AlphaHitTest group repeats the bool, == and != shapes with the same
		/// UnityEngine.Object type arguments as the group above. Each method is a separate
		/// preserved entry point under this prefix.
		/// </summary>
		[Preserve]
		public static void AlphaHitTest_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			// Because UnityEngine.Object defines an implicit conversion to bool, this cast
			// compiles to a call to that static operator, not to a runtime type check.
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// Same == shape. Invoke receives exactly as many operands as the invoker has input type
		/// arguments, here two.
		/// </summary>
		[Preserve]
		public static void AlphaHitTest_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// Keep every new stub marked [Preserve] like this one, or managed code stripping may
		/// remove the method along with the references it holds.
		/// </summary>
		[Preserve]
		public static void AlphaHitTest_op_Inequality()
		{
			// Both locals stay null. Unity's comparison operators accept null operands, so the
			// comparison below cannot fail on them.
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// AnimatedButtonState group, bool conversion stub. Its body matches every other
		/// _op_Implicit stub, and only the prefix tells them apart.
		/// </summary>
		[Preserve]
		public static void AnimatedButtonState_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			// For null the result is false; it would be true only for a live object that has not
			// been destroyed.
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix. Both operands share one declared type, so the invoker's type
		/// arguments are UnityEngine.Object, UnityEngine.Object, bool, in that order.
		/// </summary>
		[Preserve]
		public static void AnimatedButtonState_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix, paired with the == stub above.
		/// </summary>
		[Preserve]
		public static void AnimatedButtonState_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// null != null is false under Unity's comparison, so result is false.
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// AnimatorUnscaledTime group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void AnimatorUnscaledTime_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			// The one-operand invoker type has two type arguments: the operand type first and the
			// bool return type last.
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub. The operator is used both as a direct call and through the invoker's type
		/// arguments.
		/// </summary>
		[Preserve]
		public static void AnimatorUnscaledTime_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub. Together with the two stubs above, this prefix covers all three operator
		/// shapes.
		/// </summary>
		[Preserve]
		public static void AnimatorUnscaledTime_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// BossVisibilitySwitch group, bool conversion stub. As in the other groups, no member of a
		/// type with that name is called.
		/// </summary>
		[Preserve]
		public static void BossVisibilitySwitch_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			// Null in, false out.
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix. Its body matches the other Equality stubs.
		/// </summary>
		[Preserve]
		public static void BossVisibilitySwitch_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void BossVisibilitySwitch_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// Worked case: arg0 = null and arg1 = null, so arg0 == arg1 is true and this result is
			// false.
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// ButtonNavigationFallback group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void ButtonNavigationFallback_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The number of operands passed here, one, matches the invoker's single input type
			// argument.
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void ButtonNavigationFallback_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void ButtonNavigationFallback_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// ButtonOnOff group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void ButtonOnOff_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub. The local result is only there so the comparison is a complete statement, and
		/// it is never read.
		/// </summary>
		[Preserve]
		public static void ButtonOnOff_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void ButtonOnOff_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// ButtonSoundHover group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void ButtonSoundHover_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void ButtonSoundHover_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void ButtonSoundHover_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// ButtonStateManager group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void ButtonStateManager_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void ButtonStateManager_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void ButtonStateManager_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// CallDim group. It has only the bool conversion and == stubs, with no != stub. The !=
		/// operator and its invoker type are still used by the other groups, which share the same
		/// types.
		/// </summary>
		[Preserve]
		public static void CallDim_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub, the last one for the CallDim prefix.
		/// </summary>
		[Preserve]
		public static void CallDim_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// SceneChoiceButton group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void SceneChoiceButton_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SceneChoiceButton_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SceneChoiceButton_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// SceneChoiceData group, bool conversion stub. The operand is typed as UnityEngine.Object,
		/// as in every group.
		/// </summary>
		[Preserve]
		public static void SceneChoiceData_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SceneChoiceData_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SceneChoiceData_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// SceneChoiceDialogue group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void SceneChoiceDialogue_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SceneChoiceDialogue_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SceneChoiceDialogue_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// SepiaOverlay group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void SepiaOverlay_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SepiaOverlay_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SepiaOverlay_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// SetupCompletionHandler group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void SetupCompletionHandler_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SetupCompletionHandler_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void SetupCompletionHandler_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// TimeEnemyScalerHUD group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void TimeEnemyScalerHUD_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void TimeEnemyScalerHUD_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void TimeEnemyScalerHUD_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// GalleryPageToggleHelper group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void GalleryPageToggleHelper_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void GalleryPageToggleHelper_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void GalleryPageToggleHelper_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// TitleScreenManager group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void TitleScreenManager_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void TitleScreenManager_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void TitleScreenManager_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// UISceneManager group, bool conversion stub.
		/// </summary>
		[Preserve]
		public static void UISceneManager_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void UISceneManager_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix.
		/// </summary>
		[Preserve]
		public static void UISceneManager_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}

		/// <summary>
		/// TMPAutoSizeRect group, the last one. To add a prefix, copy this three-stub pattern and
		/// keep [Preserve] on each method.
		/// </summary>
		[Preserve]
		public static void TMPAutoSizeRect_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			bool result = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// == stub for this prefix.
		/// </summary>
		[Preserve]
		public static void TMPAutoSizeRect_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 == arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			invoker.Invoke(default(object));
		}
		/// <summary>
		/// != stub for this prefix. Like every Inequality stub, it discards a false result computed
		/// from two null operands.
		/// </summary>
		[Preserve]
		public static void TMPAutoSizeRect_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			bool result = (arg0 != arg1);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), (object)arg0, (object)arg1);
			// Calling the target-only overload after the operand overload follows the same order
			// as every other stub. Neither call's return value is kept.
			invoker.Invoke(default(object));
		}
	}
}
