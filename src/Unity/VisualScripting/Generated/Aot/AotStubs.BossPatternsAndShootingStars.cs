/*
 * Declares parameterless static stubs marked with Unity's Preserve attribute, one set per listed
 * type name. Each body references UnityEngine.Object's bool conversion, == or != operator and a
 * matching StaticFunctionInvoker generic instantiation. Every stub follows the same path: null
 * UnityEngine.Object operands, a direct operator expression stored in a local, an invoker whose
 * type arguments mirror that operator's signature, then two Invoke calls. Only the name prefix
 * differs between stubs of one kind, and the operand and invoker types are identical throughout.
 * The stubs share no state and need no call order. AotStubs is partial, so other declarations of
 * it can add members to the same class.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve keeps this method from managed code stripping, so the operator and generic
		/// invoker references in its body stay in the built player even though nothing shown calls
		/// it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BossSimpleMove_op_Implicit()
		{
			// default for a reference type is null, so arg0 is a null UnityEngine.Object. No live
			// object is needed, because only the reference to the conversion operator matters.
			UnityEngine.Object arg0 = default;
			// The cast goes through UnityEngine.Object's bool conversion operator, which yields
			// false for a null or destroyed object. With arg0 null as here, value is false.
			bool value = (bool)arg0;
			// The type arguments mirror the conversion's signature: one UnityEngine.Object
			// parameter and a bool result. If the operand type above changes, these must change
			// with it, or a different instantiation is referenced.
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Passes null first and then the same operand that the direct cast used, so the
			// invoker is called with the argument shape its type arguments describe.
			invoker.Invoke(null, arg0);

			// A second call on the same instance, this time with only null and no operand, so a
			// second call form of this instantiation is also referenced.
			invoker.Invoke(null);
		}
		/// <summary>
		/// Equality stub: the body references UnityEngine.Object's == operator together with the
		/// two-parameter invoker instantiation that matches it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BossSimpleMove_op_Equality()
		{
			// Both operands start as null through default, and no other value is ever assigned to
			// either of them.
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// Both operands are typed UnityEngine.Object, so == binds to that type's overloaded
			// operator rather than plain reference comparison. Two null operands compare equal, so
			// value is true.
			bool value = arg0 == arg1;
			// Three type arguments: the two operand types in order, then the bool result, matching
			// the == operator this method references.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The operands go in the same order as in the expression above, following the
			// invoker's first and second type arguments.
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// Inequality stub: the same shape as the equality stub, but it references the != operator
		/// instead of ==.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BossSimpleMove_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			// This is UnityEngine.Object's overloaded != again. With both operands null, they
			// compare equal, so value is false.
			bool value = arg0 != arg1;
			// Same type arguments as the equality invoker, since != has the same two-operand,
			// bool-result signature as ==.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// Same three-stub pattern as the BossSimpleMove group. The prefix changes only the method
		/// name, and the operands remain UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BossSpawnMovingSpawnerPattern_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			// The operand is declared as UnityEngine.Object, not as a type named after the prefix,
			// so this still references the base type's conversion operator.
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		/// <summary>
		/// The method names must stay unique across every declaration of this partial class,
		/// because two parameterless methods with the same name would collide.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BossSpawnMovingSpawnerPattern_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// These stubs read and write no fields, so they can be reordered, added or removed
		/// independently of one another.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BossSpawnMovingSpawnerPattern_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// Same conversion stub. As before, a null operand makes value false, and nothing reads
		/// value after this method returns.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BulletPatternSpawner_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		/// <summary>
		/// The equality stub for this prefix has the same body as every other equality stub here,
		/// including its null operands and its three-argument invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BulletPatternSpawner_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// The inequality stub for this prefix has the same operand and invoker types as its
		/// siblings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BulletPatternSpawner_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// Same bool conversion pattern. Every conversion stub builds its invoker with two type
		/// arguments, and every comparison stub builds its invoker with three.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ColliderController_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ColliderController_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ColliderController_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// The conversion stub: a one-operand invoker, invoked once with the operand and once
		/// without it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void DualShootingStarController_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DualShootingStarController_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DualShootingStarController_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix. The null default operand again gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void DualShootingStarPlayerFollower_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		/// <summary>
		/// An equality stub. The invoker gets null as its constructor argument, just as every other
		/// stub's invoker does.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void DualShootingStarPlayerFollower_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DualShootingStarPlayerFollower_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub. The pattern is unchanged from the first one in the class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ExistingSystemIntegrationExample_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		/// <summary>
		/// An equality stub. Its operands are local defaults rather than parameters, so the method
		/// can be called with no arguments.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ExistingSystemIntegrationExample_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// An inequality stub with the same two-null trace: they are equal, so != gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ExistingSystemIntegrationExample_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix, following the standard one-parameter invoker pattern.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void DiagonalBounceBossPattern_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DiagonalBounceBossPattern_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DiagonalBounceBossPattern_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub. Its body has the same three types as every other conversion stub:
		/// UnityEngine.Object, bool and their StaticFunctionInvoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void RunningBomb_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void RunningBomb_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void RunningBomb_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub. The cast and the invoker both take the one operand declared in the
		/// line that follows.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SimpleIdle_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SimpleIdle_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SimpleIdle_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ChargeAndSmashPattern_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ChargeAndSmashPattern_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ChargeAndSmashPattern_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub. A null operand gives value false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ThrowingBossPattern_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ThrowingBossPattern_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ThrowingBossPattern_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CircularOrbiting_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CircularOrbiting_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CircularOrbiting_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub. The invoker's type arguments must match the cast's operand and result
		/// types.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SwoopToPlayer_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SwoopToPlayer_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SwoopToPlayer_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HorizontalSpiralMovement_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HorizontalSpiralMovement_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HorizontalSpiralMovement_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub. The prefix is used exactly as written in the method name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SidewayMovement_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SidewayMovement_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SidewayMovement_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void VerticalChargePattern_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void VerticalChargePattern_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void VerticalChargePattern_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub. It follows the same null-operand trace: value is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void RadialShootingStarController_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void RadialShootingStarController_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void RadialShootingStarController_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void RandomBlaster_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void RandomBlaster_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void RandomBlaster_op_Inequality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
		/// <summary>
		/// A conversion stub for this prefix, with the same one-operand invoker and two Invoke
		/// calls.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPChargeAndSmashChild_op_Implicit()
		{
			UnityEngine.Object arg0 = default;
			bool value = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);

			invoker.Invoke(null);
		}
		/// <summary>
		/// An equality stub for this prefix. Like the others, it evaluates == on two null
		/// UnityEngine.Object operands, which gives true, and then calls its three-argument
		/// invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ABPChargeAndSmashChild_op_Equality()
		{
			UnityEngine.Object arg0 = default;
			UnityEngine.Object arg1 = default;
			bool value = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);

			invoker.Invoke(null);
		}
	}
}
