/*
 * Keeps UnityEngine.Object's ==, != and bool conversion, together with closed
 * StaticFunctionInvoker types, referenced from methods that survive Unity's code stripping, so
 * ahead-of-time builds retain them. Every method has one of two bodies. The binary body compares
 * two null Object locals and builds an invoker typed (Object, Object, bool); the unary body
 * converts one null local to bool and builds an invoker typed (Object, bool). Each body then calls
 * Invoke twice: once with a null target plus the operands, and once with the null target alone.
 * The methods share no state, need no call order and read none of the values they compute, so
 * their effect lies in the references they contain.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	using UnityEngine;
	using UnityEngine.Scripting;

	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] from UnityEngine.Scripting stops managed code stripping from removing this
		/// method even though the shown code never calls it; without it the method, and every
		/// reference in its body, could be stripped from a build.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_GUI_op_Inequality()
		{
			// default for a reference type is null; the assignment also satisfies C# definite
			// assignment, which the operator expression below needs before a local can be read.
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			// Binds to UnityEngine.Object's overloaded != because both operands are declared as
			// UnityEngine.Object; with both null the result is false, and aa is never read
			// afterwards.
			var aa = a != b;

			// Type arguments list the two parameter types first and the bool result last, the same
			// shape as the binary operator evaluated above; the constructor is passed default.
			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			// The first argument is the target, null because the operator is static; a and b
			// follow in the order of the invoker's two parameter types.
			attributesA.Invoke(null, a, b);
			// This single-argument call selects a different Invoke overload from the
			// three-argument one above, so one instance references both overloads.
			attributesA.Invoke(null);
		}

		/// <summary>
		/// Unary body: one operand, the bool conversion and an invoker with a single parameter
		/// type.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Player_op_Implicit()
		{
			UnityEngine.Object a = default;

			// UnityEngine.Object's conversion to bool reports whether the object exists, giving
			// false for null or destroyed objects; a is null here, so aa is false.
			var aa = (bool)a;

			// Two type arguments, one fewer than in the binary bodies: the Object parameter and
			// then the bool result.
			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			// Null target followed by the one operand, matching the single parameter slot of this
			// closed type.
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// Equality body for the same name; it differs from the inequality body below only in the
		/// operator evaluated.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Player_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			// UnityEngine.Object overloads == so that a destroyed object compares equal to null;
			// two null operands, as here, give true.
			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// The method name carries a type name, but the operands are declared as UnityEngine.Object
		/// and C# binds operators by declared type, so this references UnityEngine.Object's
		/// operator, as every method here does.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Player_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// From here on the methods come in groups of three per name (conversion, equality,
		/// inequality), each using the body shown above for its operator.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Shaders_op_Implicit()
		{
			UnityEngine.Object a = default;

			// The cast is written explicitly, yet it calls the implicit operator, because C# lets
			// explicit cast syntax invoke an implicit conversion.
			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Shaders_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			// == and != share the signature (Object, Object) to bool, which is why one closed
			// invoker type serves both operators.
			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Shaders_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// No method reads a field or another method's local, so one can be removed, or copied
		/// under a new name, without affecting the rest.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_SpriteFader_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			// The invoker is a local built on each call and never stored, so repeated calls share
			// no instance.
			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_SpriteFader_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// Both Invoke results are discarded; only the overloads they select matter in these
		/// bodies.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_SpriteFader_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// A change to the unary shape, such as a different invoker type, has to be repeated in
		/// every op_Implicit method to keep the bodies alike.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Trigger_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// As in the other equality bodies, both operands are null, so the comparison yields true
		/// on every run.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Trigger_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_Trigger_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// Nothing in these bodies depends on the name; only the method name tells one group from
		/// another.
		/// </summary>
		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_VectorFollow_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_VectorFollow_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_VectorFollow_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			// Two null operands make this false, the mirror of the true result in the equality
			// body just above.
			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_VectorPicker_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_VectorPicker_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void SpriteShadersUltimate_Demo_Demo_VectorPicker_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// Methods from this point carry a different name prefix but keep the same three bodies and
		/// the same type arguments.
		/// </summary>
		[Preserve]
		public static void Interacting_Block_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Block_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			// With both operands null, this comparison resolves to true without touching any
			// engine object.
			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Block_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Durable_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			// The operand type stays UnityEngine.Object here too, so this closed type is identical
			// to the one in each other conversion body.
			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Durable_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Durable_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Energy_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Energy_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Energy_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_HeavyAttack_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_HeavyAttack_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_HeavyAttack_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// Same conversion body as the rest; the name segment changes nothing about the operand or
		/// invoker types.
		/// </summary>
		[Preserve]
		public static void Interacting_IAttack_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_IAttack_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_IAttack_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_MeleeAttack_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_MeleeAttack_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_MeleeAttack_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_MovableKinematic_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_MovableKinematic_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			// Equality on null locals once more: true, with the result held in aa and then left
			// unused.
			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_MovableKinematic_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Potion_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Potion_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_Potion_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_RangeAttack_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_RangeAttack_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_RangeAttack_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			// Inequality on null locals: false, mirroring the equality result directly above.
			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_TeleportationAbility_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_TeleportationAbility_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Interacting_TeleportationAbility_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		/// <summary>
		/// Events_ prefixed group; the three bodies repeat unchanged from the groups before it.
		/// </summary>
		[Preserve]
		public static void Events_AudioEventManager_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_AudioEventManager_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_AudioEventManager_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_ButtonSound_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			// Unary invoker once more: the Object parameter first, then the bool result, in the
			// same order as in the other conversion bodies.
			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_ButtonSound_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_ButtonSound_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_PlaceHolderDisable_op_Implicit()
		{
			UnityEngine.Object a = default;

			var aa = (bool)a;

			// Target-only call: it passes just the null target and no operand, unlike the
			// two-argument call on the previous line.
			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_PlaceHolderDisable_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			var aa = a == b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

		[Preserve]
		public static void Events_PlaceHolderDisable_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;

			// Last inequality body in the class part; the two null operands give false, as in
			// every other inequality body.
			var aa = a != b;

			var attributesA = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			attributesA.Invoke(null, a, b);
			attributesA.Invoke(null);
		}

	}
}
