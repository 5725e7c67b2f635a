/*
 * Keeps references to UnityEngine.Object's bool conversion, its == and != operators, and the
 * StaticFunctionInvoker instantiations shaped like them, inside methods that Unity's code
 * stripping is told to keep. The methods are grouped by name prefix, in the order conversion,
 * equality, inequality. Every body works only on default, that is null, UnityEngine.Object locals
 * and discards its results. No method touches shared state, so none depends on another or on call
 * order. What each body contributes is the set of types and operators it names, not the values it
 * computes.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve stops Unity's managed code stripping from removing this method. That keeps
		/// every member and generic type its body names, even when nothing calls the method.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SequentialFlyIn_op_Implicit()
		{
			// default for a reference type is null, so arg0 begins as a null UnityEngine.Object,
			// as every local in this class does.
			UnityEngine.Object arg0 = default;
			// UnityEngine.Object's bool conversion is true only for a live object that has not
			// been destroyed. With arg0 null it yields false, which is stored in a local that is
			// never read.
			bool returnValue1 = (bool)arg0;
			
			// The type arguments mirror the conversion: one UnityEngine.Object parameter and a
			// bool result. The constructor is given null rather than a method reference.
			var invoker2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The target comes first, default(object) here because no instance is involved. It is
			// followed by arguments matching the invoker's parameter types.
			invoker2.Invoke(default(object),arg0);
			// Calling with the target alone names the other Invoke overload, so both signatures of
			// this instantiation are referenced.
			invoker2.Invoke(default(object));
		}

		/// <summary>
		/// Despite the SequentialFlyIn prefix, both operands are declared as UnityEngine.Object.
		/// The operator bound here is therefore the base class's, whatever type the name suggests.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SequentialFlyIn_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Unity's overloaded == treats null and destroyed objects alike, so null == null gives
			// true here.
			bool returnValue2 = arg0 == arg1;
			
			// Two UnityEngine.Object parameters and a bool result match a binary operator's shape.
			// This is a different instantiation from the one-parameter conversion stub.
			var invoker3 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker3.Invoke(default(object),arg0,arg1);
			invoker3.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void SequentialFlyIn_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// != is the negation of Unity's ==, so with both operands null this gives false.
			bool returnValue4 = arg0 != arg1;
			
			// Equality and inequality share these type arguments, yet each method builds its own
			// instance, so every stub stands alone.
			var invoker5 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker5.Invoke(default(object),arg0,arg1);
			invoker5.Invoke(default(object));
		}

		/// <summary>
		/// This set follows the same conversion, equality, inequality pattern as the
		/// SequentialFlyIn set. Only the method name differs; the operand and invoker types are
		/// unchanged.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SequentialMoveFadeGroup_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// A (bool) cast calls the same implicit operator as writing if (obj). For null it
			// returns false.
			bool returnValue7 = (bool)arg0;
			
			var invoker8 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker8.Invoke(default(object),arg0);
			invoker8.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void SequentialMoveFadeGroup_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue9 = arg0 == arg1;
			
			var invoker10 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			// arg0 and arg1 follow the target in operand order, left then right, mirroring arg0 ==
			// arg1 above.
			invoker10.Invoke(default(object),arg0,arg1);
			invoker10.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void SequentialMoveFadeGroup_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue11 = arg0 != arg1;
			
			var invoker12 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker12.Invoke(default(object),arg0,arg1);
			invoker12.Invoke(default(object));
		}

		/// <summary>
		/// No field of this class is read or written here or in any other stub, so the methods
		/// share no state.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EarlyMovementDetector_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue13 = (bool)arg0;
			
			var invoker14 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker14.Invoke(default(object),arg0);
			invoker14.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void EarlyMovementDetector_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Replacing the default operands with real objects would change only this discarded
			// result, not which operator the body references.
			bool returnValue15 = arg0 == arg1;
			
			var invoker16 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker16.Invoke(default(object),arg0,arg1);
			invoker16.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void EarlyMovementDetector_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue17 = arg0 != arg1;
			
			var invoker18 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker18.Invoke(default(object),arg0,arg1);
			invoker18.Invoke(default(object));
		}

		/// <summary>
		/// Removing one set drops the Preserve reference for that method name only. The invoker
		/// instantiations stay referenced by every other set that uses the same type arguments.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void AfterImageEffect_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue19 = (bool)arg0;
			
			// These type arguments recur in every conversion stub, so the same generic
			// instantiation is named many times over.
			var invoker20 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker20.Invoke(default(object),arg0);
			invoker20.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void AfterImageEffect_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue21 = arg0 == arg1;
			
			var invoker22 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker22.Invoke(default(object),arg0,arg1);
			invoker22.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void AfterImageEffect_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// For any pair of references, this result is always the opposite of arg0 == arg1 in
			// the stub above.
			bool returnValue23 = arg0 != arg1;
			
			var invoker24 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker24.Invoke(default(object),arg0,arg1);
			invoker24.Invoke(default(object));
		}

		/// <summary>
		/// Adding a set for another name means copying these three methods with their Preserve
		/// attribute. Nothing else in the class has to change.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ChaoticMovement_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue25 = (bool)arg0;
			
			var invoker26 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker26.Invoke(default(object),arg0);
			invoker26.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ChaoticMovement_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Because both operands share the static type UnityEngine.Object, overload resolution
			// picks that class's == rather than plain reference comparison on object.
			bool returnValue27 = arg0 == arg1;
			
			var invoker28 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker28.Invoke(default(object),arg0,arg1);
			invoker28.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ChaoticMovement_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue29 = arg0 != arg1;
			
			// The two-parameter invoker is built the same way as in the equality stub. Only the
			// operator in the line above differs between the two.
			var invoker30 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker30.Invoke(default(object),arg0,arg1);
			invoker30.Invoke(default(object));
		}

		/// <summary>
		/// Like the sets before it, the OutwardSpawner prefix appears only in the method name.
		/// Nothing in the body refers to a type of that name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void OutwardSpawner_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// The cast is the only place the conversion operator is named in this method. Removing
			// it would leave only the invoker type referenced.
			bool returnValue31 = (bool)arg0;
			
			var invoker32 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker32.Invoke(default(object),arg0);
			invoker32.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void OutwardSpawner_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Both sides are null, so Unity's == takes its null path and returns true without
			// touching any native object.
			bool returnValue33 = arg0 == arg1;
			
			var invoker34 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker34.Invoke(default(object),arg0,arg1);
			invoker34.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void OutwardSpawner_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue35 = arg0 != arg1;
			
			var invoker36 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker36.Invoke(default(object),arg0,arg1);
			invoker36.Invoke(default(object));
		}

		/// <summary>
		/// Each method is public and static, so the class needs no instance for any of its stubs to
		/// be reached.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void RandomDirectionMovement_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue37 = (bool)arg0;
			
			var invoker38 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// default(object) is a null target, consistent with a static function invoker that
			// needs no receiving instance.
			invoker38.Invoke(default(object),arg0);
			invoker38.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void RandomDirectionMovement_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue39 = arg0 == arg1;
			
			var invoker40 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker40.Invoke(default(object),arg0,arg1);
			invoker40.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void RandomDirectionMovement_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Writing arg0 != arg1 rather than !(arg0 == arg1) names the inequality operator
			// itself, so that member is the one referenced.
			bool returnValue41 = arg0 != arg1;
			
			var invoker42 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker42.Invoke(default(object),arg0,arg1);
			invoker42.Invoke(default(object));
		}

		/// <summary>
		/// The WarningCircle set repeats the same three bodies. Each local name carries a running
		/// number, so the names in one method never match those in another.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void WarningCircle_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue43 = (bool)arg0;
			
			var invoker44 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker44.Invoke(default(object),arg0);
			invoker44.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningCircle_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue45 = arg0 == arg1;
			
			var invoker46 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker46.Invoke(default(object),arg0,arg1);
			invoker46.Invoke(default(object));
		}

		/// <summary>
		/// Inequality on two null UnityEngine.Object values is false, the same result as in every
		/// other inequality stub here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void WarningCircle_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue47 = arg0 != arg1;
			
			var invoker48 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker48.Invoke(default(object),arg0,arg1);
			invoker48.Invoke(default(object));
		}

		/// <summary>
		/// The WarningCone conversion stub differs from the WarningCircle one only in its name and
		/// local numbering.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void WarningCone_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue49 = (bool)arg0;
			
			var invoker50 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker50.Invoke(default(object),arg0);
			invoker50.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningCone_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// The result is true for two nulls and is discarded, as in every equality stub.
			bool returnValue51 = arg0 == arg1;
			
			var invoker52 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker52.Invoke(default(object),arg0,arg1);
			invoker52.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningCone_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue53 = arg0 != arg1;
			
			var invoker54 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker54.Invoke(default(object),arg0,arg1);
			invoker54.Invoke(default(object));
		}

		/// <summary>
		/// Each stub's behaviour does not depend on its name prefix. Renaming WarningCustomShape
		/// would alter nothing but the name under which the body is kept.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void WarningCustomShape_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue55 = (bool)arg0;
			
			// The invoker's generic arguments are fixed at one input and one bool output, the same
			// shape as the cast on the line above it.
			var invoker56 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker56.Invoke(default(object),arg0);
			invoker56.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningCustomShape_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue57 = arg0 == arg1;
			
			var invoker58 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker58.Invoke(default(object),arg0,arg1);
			invoker58.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningCustomShape_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue59 = arg0 != arg1;
			
			var invoker60 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker60.Invoke(default(object),arg0,arg1);
			invoker60.Invoke(default(object));
		}

		/// <summary>
		/// The WarningLine set keeps the same order, conversion then equality then inequality, that
		/// runs through the whole class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void WarningLine_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue61 = (bool)arg0;
			
			var invoker62 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker62.Invoke(default(object),arg0);
			invoker62.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningLine_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue63 = arg0 == arg1;
			
			var invoker64 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			// Passing default(object) and two null arguments matches the constructor's three
			// generic types: two inputs and a bool result.
			invoker64.Invoke(default(object),arg0,arg1);
			invoker64.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningLine_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue65 = arg0 != arg1;
			
			var invoker66 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker66.Invoke(default(object),arg0,arg1);
			invoker66.Invoke(default(object));
		}

		/// <summary>
		/// Every stub in the WarningMarker set declares its locals as UnityEngine.Object, not as a
		/// more specific component type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void WarningMarker_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue67 = (bool)arg0;
			
			var invoker68 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker68.Invoke(default(object),arg0);
			invoker68.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningMarker_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue69 = arg0 == arg1;
			
			var invoker70 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker70.Invoke(default(object),arg0,arg1);
			invoker70.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void WarningMarker_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// The inequality result is false and goes unused, like the equality result in the
			// method above.
			bool returnValue71 = arg0 != arg1;
			
			var invoker72 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker72.Invoke(default(object),arg0,arg1);
			invoker72.Invoke(default(object));
		}

		/// <summary>
		/// The AttackMarker set mirrors the marker set before it, with the same types and the same
		/// discarded results.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void AttackMarker_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue73 = (bool)arg0;
			
			var invoker74 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker74.Invoke(default(object),arg0);
			invoker74.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void AttackMarker_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue75 = arg0 == arg1;
			
			var invoker76 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker76.Invoke(default(object),arg0,arg1);
			invoker76.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void AttackMarker_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue77 = arg0 != arg1;
			
			var invoker78 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker78.Invoke(default(object),arg0,arg1);
			invoker78.Invoke(default(object));
		}

		/// <summary>
		/// The BatchEnemyActivator conversion stub keeps the single-parameter invoker shape, with
		/// one UnityEngine.Object in and a bool out.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BatchEnemyActivator_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue79 = (bool)arg0;
			
			var invoker80 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker80.Invoke(default(object),arg0);
			invoker80.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void BatchEnemyActivator_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Unity's == lets a destroyed object compare equal to null. With both operands null,
			// the result here is simply true.
			bool returnValue81 = arg0 == arg1;
			
			var invoker82 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker82.Invoke(default(object),arg0,arg1);
			invoker82.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void BatchEnemyActivator_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue83 = arg0 != arg1;
			
			var invoker84 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker84.Invoke(default(object),arg0,arg1);
			invoker84.Invoke(default(object));
		}

		/// <summary>
		/// The ABP-prefixed sets from here on follow the same three-stub layout as all the earlier
		/// ones, each bound to UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPAnimationDispatcher_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue85 = (bool)arg0;
			
			var invoker86 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker86.Invoke(default(object),arg0);
			invoker86.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPAnimationDispatcher_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue87 = arg0 == arg1;
			
			// Each equality stub constructs its own two-parameter invoker, even though the type
			// arguments match those of every other equality stub.
			var invoker88 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker88.Invoke(default(object),arg0,arg1);
			invoker88.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPAnimationDispatcher_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue89 = arg0 != arg1;
			
			var invoker90 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker90.Invoke(default(object),arg0,arg1);
			invoker90.Invoke(default(object));
		}

		/// <summary>
		/// As elsewhere, the ABPAreaBombardier prefix names the method only. Its body references
		/// the same base-class conversion and the same invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPAreaBombardier_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue91 = (bool)arg0;
			
			var invoker92 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker92.Invoke(default(object),arg0);
			invoker92.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPAreaBombardier_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue93 = arg0 == arg1;
			
			var invoker94 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker94.Invoke(default(object),arg0,arg1);
			invoker94.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPAreaBombardier_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Two nulls compare unequal as false under Unity's != operator.
			bool returnValue95 = arg0 != arg1;
			
			var invoker96 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker96.Invoke(default(object),arg0,arg1);
			invoker96.Invoke(default(object));
		}

		/// <summary>
		/// The ABPDimensionCut set keeps its locals inside each method, so none of its stubs
		/// affects another.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPDimensionCut_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue97 = (bool)arg0;
			
			var invoker98 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker98.Invoke(default(object),arg0);
			invoker98.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPDimensionCut_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue99 = arg0 == arg1;
			
			var invoker100 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker100.Invoke(default(object),arg0,arg1);
			invoker100.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPDimensionCut_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue101 = arg0 != arg1;
			
			var invoker102 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker102.Invoke(default(object),arg0,arg1);
			invoker102.Invoke(default(object));
		}

		/// <summary>
		/// The ABPDualShootingStar conversion stub returns false for its null local, the same as
		/// every other conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPDualShootingStar_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue103 = (bool)arg0;
			
			var invoker104 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker104.Invoke(default(object),arg0);
			invoker104.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPDualShootingStar_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue105 = arg0 == arg1;
			
			var invoker106 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker106.Invoke(default(object),arg0,arg1);
			invoker106.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPDualShootingStar_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue107 = arg0 != arg1;
			
			var invoker108 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker108.Invoke(default(object),arg0,arg1);
			invoker108.Invoke(default(object));
		}

		/// <summary>
		/// The ABPGrenadeSequence set names the same operators and invoker types as every other
		/// set.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPGrenadeSequence_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue109 = (bool)arg0;
			
			var invoker110 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker110.Invoke(default(object),arg0);
			invoker110.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPGrenadeSequence_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue111 = arg0 == arg1;
			
			var invoker112 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker112.Invoke(default(object),arg0,arg1);
			invoker112.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPGrenadeSequence_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool returnValue113 = arg0 != arg1;
			
			var invoker114 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker114.Invoke(default(object),arg0,arg1);
			invoker114.Invoke(default(object));
		}

		/// <summary>
		/// ABPLeftTrackingMissiles has a conversion stub and an equality stub. Like the rest, each
		/// is kept only by its Preserve attribute, not by any call.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPLeftTrackingMissiles_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool returnValue115 = (bool)arg0;
			
			var invoker116 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker116.Invoke(default(object),arg0);
			invoker116.Invoke(default(object));
		}

		[UnityEngine.Scripting.Preserve]
		public static void ABPLeftTrackingMissiles_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// The last equality stub again compares two null UnityEngine.Object locals, giving
			// true.
			bool returnValue117 = arg0 == arg1;
			
			var invoker118 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object, bool>(null);
			invoker118.Invoke(default(object),arg0,arg1);
			// The invoker type here was already named by every earlier equality and inequality
			// stub, so this call adds the reference under one more preserved method.
			invoker118.Invoke(default(object));
		}
	}
}
