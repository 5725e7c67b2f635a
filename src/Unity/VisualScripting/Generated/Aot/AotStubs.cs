/*
 * Keeps UnityEngine.Object's bool conversion, == and != operators referenced in code, each next to
 * a StaticFunctionInvoker closed over that operator's parameter and return types. Each static
 * method has a prefix in its name, but its body only touches UnityEngine.Object. It applies one
 * operator to null locals, builds the matching invoker with a null argument, and calls Invoke in
 * two forms. The methods share no state, call none of each other, and need no call order.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Scripting;
using UnityEngine.Timeline;


namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] tells Unity's managed code stripping to keep this method, and with it the
		/// operator and invoker references in its body.
		/// </summary>
		[Preserve]
		public static void AppExit_op_Equality()
		{
			// Object resolves to UnityEngine.Object because only UnityEngine namespaces are
			// imported; also importing System would make the name ambiguous and stop the file
			// compiling.
			Object a = null;
			Object b = null;
			// UnityEngine.Object overloads ==, so two null references compare equal here and
			// result is true.
			var result = (a == b);
			// The type arguments mirror the operator's signature: two UnityEngine.Object operands
			// and a System.Boolean result, the same types that == and != take and return.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			// The leading null comes first, then both operands in the order the operator takes
			// them.
			s0.Invoke(null, a, b);
			// The second call uses the single-argument form, so this overload is referenced for
			// the same closed type as well.
			s0.Invoke(null);
		}
		[Preserve]
		public static void AppExit_op_Inequality()
		{
			Object a = null;
			Object b = null;
			// For two nulls the overloaded != gives false, the inverse of the equality stub just
			// above.
			var result = (a != b);
			// This is the same closed type as in AppExit_op_Equality, because != has the same
			// operand and result types as ==.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// Projectile is the first prefix with a bool conversion stub; AppExit above has only the
		/// two comparison stubs.
		/// </summary>
		[Preserve]
		public static void Projectile_op_Implicit()
		{
			Object a = null;
			// The cast calls UnityEngine.Object's implicit bool operator, which returns false for
			// a null reference such as this one.
			var result = (bool)a;
			// The conversion has one operand, so this invoker takes two type arguments, the
			// operand and the Boolean result, rather than three.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			// Only one operand follows the leading null, because the conversion is unary.
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void Projectile_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void Projectile_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// Every group from here on follows the Projectile pattern: Implicit, Equality and
		/// Inequality. The bodies are identical across groups, so the prefix is only part of each
		/// method name.
		/// </summary>
		[Preserve]
		public static void EnableTracker_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void EnableTracker_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void EnableTracker_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// Renaming a prefix only renames these methods; no body refers to any type of that name.
		/// </summary>
		[Preserve]
		public static void GameObjectDebugger_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GameObjectDebugger_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GameObjectDebugger_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// A stub for another prefix takes all three methods of one group, copied with only the
		/// method names changed.
		/// </summary>
		[Preserve]
		public static void SetActiveTracker_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			// If these type arguments changed without the operator above changing too, the invoker
			// would no longer match the signature the body uses.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void SetActiveTracker_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void SetActiveTracker_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The three stubs in a group cover the conversion, == and !=, each of which returns bool
		/// for UnityEngine.Object operands.
		/// </summary>
		[Preserve]
		public static void GameObjectMonitor_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GameObjectMonitor_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GameObjectMonitor_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GameObjectWatcher_op_Implicit()
		{
			Object a = null;
			// (bool)a on null gives false, which fits the Boolean result type given to the invoker
			// below.
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GameObjectWatcher_op_Equality()
		{
			Object a = null;
			Object b = null;
			// With a and b both null, the overloaded == gives true; a live object compared with
			// null would give false.
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GameObjectWatcher_op_Inequality()
		{
			Object a = null;
			Object b = null;
			// a != b is the negation of a == b, so for these two nulls it yields false.
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The prefix is used as it stands; the body is the same conversion stub every other group
		/// has.
		/// </summary>
		[Preserve]
		public static void InteractiveSquishSSU_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void InteractiveSquishSSU_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void InteractiveSquishSSU_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void Effects4_DestroyEvent_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			// The unary conversion takes two type arguments: the UnityEngine.Object operand and
			// the System.Boolean result.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void Effects4_DestroyEvent_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void Effects4_DestroyEvent_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The underscore inside this prefix keeps the same name layout as the other groups:
		/// prefix, then _op_, then the operator name.
		/// </summary>
		[Preserve]
		public static void Effects4_PlayEffect_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void Effects4_PlayEffect_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void Effects4_PlayEffect_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void ExportCharacterList_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			// If either Invoke call were dropped, only one call form would stay referenced for
			// this closed type.
			s0.Invoke(null);
		}
		[Preserve]
		public static void ExportCharacterList_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void ExportCharacterList_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealController_op_Implicit()
		{
			Object a = null;
			// Example: a null a gives result false, and the invoker below is closed over the same
			// operand and result types.
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealController_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealController_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealEffect_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealEffect_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			// Both arguments pass in the order the operator takes them, a then b, matching the
			// first two type arguments.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealEffect_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealFlash_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealFlash_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void HealFlash_op_Inequality()
		{
			Object a = null;
			Object b = null;
			// Swapping a and b would not change the result, because both are null and != is
			// symmetric for UnityEngine.Object.
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void CorpseExplodeBehaviour_op_Implicit()
		{
			Object a = null;
			// The cast here is the same implicit operator that an if test on a UnityEngine.Object
			// reference would call.
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void CorpseExplodeBehaviour_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void CorpseExplodeBehaviour_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void FixedRotation_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void FixedRotation_op_Equality()
		{
			Object a = null;
			Object b = null;
			// Both locals are declared as UnityEngine.Object, not a derived type, so the
			// comparison binds to UnityEngine.Object's own == overload.
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void FixedRotation_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void PersistentParticle_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void PersistentParticle_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void PersistentParticle_op_Inequality()
		{
			Object a = null;
			Object b = null;
			// If either local were typed as System.Object, != would compare references instead of
			// calling the UnityEngine.Object overload.
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void BarrierBreakBehaviour_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void BarrierBreakBehaviour_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void BarrierBreakBehaviour_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GroundPoundBehaviour_op_Implicit()
		{
			Object a = null;
			// Declaring a as UnityEngine.Object is what lets the bool cast compile; a plain
			// System.Object has no such conversion.
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GroundPoundBehaviour_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void GroundPoundBehaviour_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// ColliderDebugTracer is the last group, with the same three stubs; a further group would
		/// follow it in the same shape.
		/// </summary>
		[Preserve]
		public static void ColliderDebugTracer_op_Implicit()
		{
			Object a = null;
			var result = (bool)a;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[Preserve]
		public static void ColliderDebugTracer_op_Equality()
		{
			Object a = null;
			Object b = null;
			var result = (a == b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[Preserve]
		public static void ColliderDebugTracer_op_Inequality()
		{
			Object a = null;
			Object b = null;
			var result = (a != b);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			// Like every stub, the method returns nothing; its effect is the set of references
			// kept in its body, not a value for any caller.
			s0.Invoke(null);
		}
	}
}
