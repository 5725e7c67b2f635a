/*
 * Keeps Unity's UnityEngine.Object equality, inequality and bool-conversion operators, plus the
 * matching StaticFunctionInvoker generic types, referenced in ahead-of-time builds, where Visual
 * Scripting calls them through invokers instead of direct code. Each stub is marked with Unity's
 * Preserve attribute so stripping keeps it. Each stub builds default operands, applies one
 * operator directly, then constructs an invoker with the same signature and calls Invoke twice,
 * discarding every result. The stubs share no state and need no call order. The name prefixes
 * differ, but every body works only on UnityEngine.Object.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
		/// <summary>
		/// This prefix has only equality and inequality stubs, with no bool-conversion stub, unlike
		/// every later prefix in this file.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LastEnemies_op_Equality()
		{
		    // Both operands are default, so null. Their values don't matter, because the stub
		    // exists to reference the operator and the closed generic types, and nothing reads the
		    // results.
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// This is UnityEngine.Object's overloaded ==, which also treats a destroyed object as
			// equal to null. With the two null defaults it yields true.
			var tmp_binary_Equality_0 = aotArg0 == aotArg1;

			// The type arguments follow the operator's shape: two UnityEngine.Object parameters,
			// then the bool result last. The constructor gets a default argument, so what counts
			// is the closed generic type, not a bound function.
			var invoker_0 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			// This call passes the target, which is default because a static function has no
			// instance, followed by both operands one by one.
			invoker_0.Invoke(default, aotArg0, aotArg1);
			// This call passes only the target, so the stub also references this second Invoke
			// shape and keeps it alongside the one above.
			invoker_0.Invoke(default);
		}
		/// <summary>
		/// Same layout as the equality stub above, but for != on two UnityEngine.Object values. To
		/// add an operator, copy a stub and change only the operator and the invoker's type
		/// arguments.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LastEnemies_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Unity's != is the negation of its ==, so two null defaults give false here, and a
			// destroyed object compared with null also gives false.
			var tmp_binary_Inequality_0 = aotArg0 != aotArg1;

			var invoker_0 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_0.Invoke(default, aotArg0, aotArg1);
			invoker_0.Invoke(default);
		}
		/// <summary>
		/// This covers the bool conversion of UnityEngine.Object, applied here with an explicit
		/// cast. Its invoker has one parameter type instead of two.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SceneStartEventHandler_op_Implicit()
		{
		    // A conversion takes one operand, so only one default value is declared.
		    UnityEngine.Object aotArg0 = default;

			// A null or destroyed object converts to false and a live one to true. With the
			// default operand here the result is false and is discarded.
			var tmp_Implicit_Conversion_0 = (bool)aotArg0;

			// Two type arguments: the single UnityEngine.Object operand and the bool result. This
			// is a different closed type from the two-operand invokers, so it needs its own
			// reference.
			var invoker_0 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			// The target is default as before, followed by the one operand.
			invoker_0.Invoke(default, aotArg0);
			invoker_0.Invoke(default);
		}
		/// <summary>
		/// A second equality stub under another prefix. The body is identical to the first, because
		/// the operands are still UnityEngine.Object and not the prefix's type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SceneStartEventHandler_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// The numeric suffixes on locals only keep names distinct across the class. Locals are
			// method-scoped, so the numbers may repeat or skip without any effect.
			var tmp_binary_Equality_1 = aotArg0 == aotArg1;

			var invoker_1 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_1.Invoke(default, aotArg0, aotArg1);
			invoker_1.Invoke(default);
		}
		/// <summary>
		/// Inequality counterpart for this prefix. It references the same operator and invoker type
		/// as the other inequality stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SceneStartEventHandler_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_1 = aotArg0 != aotArg1;

			var invoker_1 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_1.Invoke(default, aotArg0, aotArg1);
			invoker_1.Invoke(default);
		}
		/// <summary>
		/// From here on, each prefix gets three stubs in a fixed order: bool conversion, then ==,
		/// then !=.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyBulletDestroyer_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			// This cast calls Unity's bool operator, not a plain null check, so a destroyed but
			// not yet collected object still yields false.
			var tmp_Implicit_Conversion_1 = (bool)aotArg0;

			var invoker_2 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_2.Invoke(default, aotArg0);
			invoker_2.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void EnemyBulletDestroyer_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_2 = aotArg0 == aotArg1;

			// This equality stub reuses the invoker name from the conversion stub just above. That
			// is legal because the locals sit in separate methods and never clash.
			var invoker_2 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_2.Invoke(default, aotArg0, aotArg1);
			invoker_2.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void EnemyBulletDestroyer_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_2 = aotArg0 != aotArg1;

			// The invoker counter moves ahead of the temp counter here. The two sequences are
			// independent, and neither affects behavior.
			var invoker_3 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_3.Invoke(default, aotArg0, aotArg1);
			invoker_3.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for another prefix. Its body matches every other conversion stub except
		/// for local names.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyCleanupUtility_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_2 = (bool)aotArg0;

			var invoker_4 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			// Passing the operand individually matches the generic parameter list of this
			// one-argument invoker.
			invoker_4.Invoke(default, aotArg0);
			invoker_4.Invoke(default);
		}
		/// <summary>
		/// Equality stub. Removing it drops nothing unique, since every equality stub references
		/// the same operator and invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyCleanupUtility_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_3 = aotArg0 == aotArg1;

			var invoker_5 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_5.Invoke(default, aotArg0, aotArg1);
			invoker_5.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void EnemyCleanupUtility_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_3 = aotArg0 != aotArg1;

			var invoker_6 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_6.Invoke(default, aotArg0, aotArg1);
			invoker_6.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. Each prefix gets all three operator stubs, even when they reference the
		/// same members, so each prefix's set is complete on its own.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyScreenCleaner_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_3 = (bool)aotArg0;

			var invoker_7 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_7.Invoke(default, aotArg0);
			invoker_7.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void EnemyScreenCleaner_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Two null defaults compare as equal, so this evaluates to true and is ignored.
			var tmp_binary_Equality_4 = aotArg0 == aotArg1;

			var invoker_8 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_8.Invoke(default, aotArg0, aotArg1);
			invoker_8.Invoke(default);
		}
		/// <summary>
		/// Inequality stub with the same two-operand invoker type as every other != stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyScreenCleaner_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_4 = aotArg0 != aotArg1;

			var invoker_9 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_9.Invoke(default, aotArg0, aotArg1);
			invoker_9.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. Its operand is declared as UnityEngine.Object, so the prefix type
		/// itself is never converted or constructed here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EventCharacterSpawner_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_4 = (bool)aotArg0;

			var invoker_10 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_10.Invoke(default, aotArg0);
			invoker_10.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void EventCharacterSpawner_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality on default operands. No object exists, so nothing is allocated or
			// destroyed.
			var tmp_binary_Equality_5 = aotArg0 == aotArg1;

			var invoker_11 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_11.Invoke(default, aotArg0, aotArg1);
			invoker_11.Invoke(default);
		}
		/// <summary>
		/// Inequality stub. Its two Invoke calls below follow the same operands-then-target-only
		/// order as in every other stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EventCharacterSpawner_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_5 = aotArg0 != aotArg1;

			var invoker_12 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_12.Invoke(default, aotArg0, aotArg1);
			invoker_12.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for this prefix. The prefix is used as it stands and its body has no
		/// logic specific to it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Event1_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_5 = (bool)aotArg0;

			var invoker_13 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_13.Invoke(default, aotArg0);
			invoker_13.Invoke(default);
		}
		/// <summary>
		/// Equality stub. Only the local suffix numbers distinguish it from the earlier ones.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Event1_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_6 = aotArg0 == aotArg1;

			var invoker_14 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_14.Invoke(default, aotArg0, aotArg1);
			invoker_14.Invoke(default);
		}
		/// <summary>
		/// Inequality stub, built the same way as the others.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Event1_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_6 = aotArg0 != aotArg1;

			var invoker_15 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_15.Invoke(default, aotArg0, aotArg1);
			invoker_15.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. The cast result goes to an unused local, so the call has no side effect
		/// beyond referencing the operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void AllChildrenDestroyedTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_6 = (bool)aotArg0;

			var invoker_16 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_16.Invoke(default, aotArg0);
			invoker_16.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void AllChildrenDestroyedTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality stub. Like every stub, it takes no parameters and returns void, so it never
			// needs a caller.
			var tmp_binary_Equality_7 = aotArg0 == aotArg1;

			var invoker_17 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_17.Invoke(default, aotArg0, aotArg1);
			invoker_17.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void AllChildrenDestroyedTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Inequality on two nulls yields false.
			var tmp_binary_Inequality_7 = aotArg0 != aotArg1;

			var invoker_18 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_18.Invoke(default, aotArg0, aotArg1);
			invoker_18.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. It ends with the second Invoke call, passing only the target.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void AllObjectsActiveTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_7 = (bool)aotArg0;

			var invoker_19 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_19.Invoke(default, aotArg0);
			invoker_19.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void AllObjectsActiveTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_8 = aotArg0 == aotArg1;

			var invoker_20 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_20.Invoke(default, aotArg0, aotArg1);
			invoker_20.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void AllObjectsActiveTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Inequality stub. Its invoker type matches the equality stubs, since both operators
			// take two UnityEngine.Object values and return bool.
			var tmp_binary_Inequality_8 = aotArg0 != aotArg1;

			var invoker_21 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_21.Invoke(default, aotArg0, aotArg1);
			invoker_21.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for this prefix. Its body has no timer or prefix-specific logic, only
		/// the shared operator reference.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BossFightTimerAchievement_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_8 = (bool)aotArg0;

			var invoker_22 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_22.Invoke(default, aotArg0);
			invoker_22.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BossFightTimerAchievement_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality stub. The result stays unread.
			var tmp_binary_Equality_9 = aotArg0 == aotArg1;

			var invoker_23 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_23.Invoke(default, aotArg0, aotArg1);
			invoker_23.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BossFightTimerAchievement_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_9 = aotArg0 != aotArg1;

			var invoker_24 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_24.Invoke(default, aotArg0, aotArg1);
			invoker_24.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. Same shape as the others, with one default operand, one cast and one
		/// two-type-argument invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BountyFulfillmentTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_9 = (bool)aotArg0;

			var invoker_25 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_25.Invoke(default, aotArg0);
			invoker_25.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BountyFulfillmentTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality on UnityEngine.Object with default operands.
			var tmp_binary_Equality_10 = aotArg0 == aotArg1;

			var invoker_26 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_26.Invoke(default, aotArg0, aotArg1);
			invoker_26.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BountyFulfillmentTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_10 = aotArg0 != aotArg1;

			var invoker_27 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_27.Invoke(default, aotArg0, aotArg1);
			invoker_27.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. A single UnityEngine.Object operand converts to bool.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_10 = (bool)aotArg0;

			var invoker_28 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_28.Invoke(default, aotArg0);
			invoker_28.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CharacterTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_11 = aotArg0 == aotArg1;

			var invoker_29 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_29.Invoke(default, aotArg0, aotArg1);
			invoker_29.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CharacterTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Inequality stub.
			var tmp_binary_Inequality_11 = aotArg0 != aotArg1;

			var invoker_30 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_30.Invoke(default, aotArg0, aotArg1);
			invoker_30.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void DestroyEventTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_11 = (bool)aotArg0;

			var invoker_31 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_31.Invoke(default, aotArg0);
			invoker_31.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DestroyEventTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality stub. Despite the prefix, the code destroys no objects.
			var tmp_binary_Equality_12 = aotArg0 == aotArg1;

			var invoker_32 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_32.Invoke(default, aotArg0, aotArg1);
			invoker_32.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DestroyEventTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_12 = aotArg0 != aotArg1;

			var invoker_33 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_33.Invoke(default, aotArg0, aotArg1);
			invoker_33.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. The Preserve attribute marks each method on its own, so a stub without
		/// it could be stripped.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void DestroyOnDestroyManager_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_12 = (bool)aotArg0;

			var invoker_34 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_34.Invoke(default, aotArg0);
			invoker_34.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DestroyOnDestroyManager_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_13 = aotArg0 == aotArg1;

			var invoker_35 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_35.Invoke(default, aotArg0, aotArg1);
			invoker_35.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DestroyOnDestroyManager_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Inequality stub.
			var tmp_binary_Inequality_13 = aotArg0 != aotArg1;

			var invoker_36 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_36.Invoke(default, aotArg0, aotArg1);
			invoker_36.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EntryEvent_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_13 = (bool)aotArg0;

			var invoker_37 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_37.Invoke(default, aotArg0);
			invoker_37.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void EntryEvent_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality stub.
			var tmp_binary_Equality_14 = aotArg0 == aotArg1;

			var invoker_38 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_38.Invoke(default, aotArg0, aotArg1);
			invoker_38.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void EntryEvent_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_14 = aotArg0 != aotArg1;

			var invoker_39 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_39.Invoke(default, aotArg0, aotArg1);
			invoker_39.Invoke(default);
		}
		/// <summary>
		/// Conversion stub. A default operand converts to false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FlagTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_14 = (bool)aotArg0;

			var invoker_40 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_40.Invoke(default, aotArg0);
			invoker_40.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void FlagTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_15 = aotArg0 == aotArg1;

			var invoker_41 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_41.Invoke(default, aotArg0, aotArg1);
			invoker_41.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void FlagTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Inequality stub.
			var tmp_binary_Inequality_15 = aotArg0 != aotArg1;

			var invoker_42 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_42.Invoke(default, aotArg0, aotArg1);
			invoker_42.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LocationEventTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_15 = (bool)aotArg0;

			var invoker_43 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_43.Invoke(default, aotArg0);
			invoker_43.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void LocationEventTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality stub.
			var tmp_binary_Equality_16 = aotArg0 == aotArg1;

			var invoker_44 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_44.Invoke(default, aotArg0, aotArg1);
			invoker_44.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void LocationEventTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_16 = aotArg0 != aotArg1;

			var invoker_45 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_45.Invoke(default, aotArg0, aotArg1);
			invoker_45.Invoke(default);
		}
		/// <summary>
		/// Conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LocationTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_16 = (bool)aotArg0;

			var invoker_46 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_46.Invoke(default, aotArg0);
			invoker_46.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void LocationTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Equality_17 = aotArg0 == aotArg1;

			var invoker_47 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_47.Invoke(default, aotArg0, aotArg1);
			invoker_47.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void LocationTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Inequality stub.
			var tmp_binary_Inequality_17 = aotArg0 != aotArg1;

			var invoker_48 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_48.Invoke(default, aotArg0, aotArg1);
			invoker_48.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for this prefix. It works on one UnityEngine.Object and does no
		/// tracking.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void MultiObjectDestroyTracker_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_17 = (bool)aotArg0;

			var invoker_49 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_49.Invoke(default, aotArg0);
			invoker_49.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void MultiObjectDestroyTracker_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality stub.
			var tmp_binary_Equality_18 = aotArg0 == aotArg1;

			var invoker_50 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_50.Invoke(default, aotArg0, aotArg1);
			invoker_50.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void MultiObjectDestroyTracker_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_18 = aotArg0 != aotArg1;

			var invoker_51 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_51.Invoke(default, aotArg0, aotArg1);
			invoker_51.Invoke(default);
		}
		/// <summary>
		/// Conversion stub for the last prefix in this file. Like the others, it uses only the
		/// Object operator and the invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void OnDestroyTrigger_op_Implicit()
		{
		    UnityEngine.Object aotArg0 = default;

			var tmp_Implicit_Conversion_18 = (bool)aotArg0;

			var invoker_52 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default);

			invoker_52.Invoke(default, aotArg0);
			invoker_52.Invoke(default);
		}
		[UnityEngine.Scripting.Preserve]
		public static void OnDestroyTrigger_op_Equality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			// Equality stub.
			var tmp_binary_Equality_19 = aotArg0 == aotArg1;

			var invoker_53 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_53.Invoke(default, aotArg0, aotArg1);
			invoker_53.Invoke(default);
		}
		/// <summary>
		/// Last stub in the class. The inequality operator and the closing target-only Invoke
		/// follow the same pattern as the rest.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void OnDestroyTrigger_op_Inequality()
		{
		    UnityEngine.Object aotArg0 = default;
			UnityEngine.Object aotArg1 = default;

			var tmp_binary_Inequality_19 = aotArg0 != aotArg1;

			var invoker_54 = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

			invoker_54.Invoke(default, aotArg0, aotArg1);
			// This final call passes only the target, as in every stub, so both Invoke shapes stay
			// referenced for the two-operand invoker type.
			invoker_54.Invoke(default);
		}
    }
}
