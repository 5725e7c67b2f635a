/*
 * Holds static methods marked [Preserve] that take default UnityEngine.Object values and apply one
 * Object operator to them: the implicit bool conversion, == or !=. Each method then builds a
 * StaticFunctionInvoker whose generic arguments match that operator's signature and calls Invoke
 * on it. Nothing shown calls these methods, and none of them returns or stores a result. Their
 * bodies put the operator calls and the closed generic invoker types into compiled code, and
 * [Preserve] keeps them through Unity's code stripping. The methods share no state and can run in
 * any order. Each name begins with a type name that its body never uses.
 */
using Unity.VisualScripting;
using UnityEngine.Scripting;
using Reflection = System.Reflection;
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] from UnityEngine.Scripting keeps this public static method when managed code
		/// is stripped, even though no shown code refers to it. Its body covers the Object-to-bool
		/// conversion under the CounterParentFlip name.
		/// </summary>
		[Preserve]
		public static void CounterParentFlip_op_Implicit()
		{
			// default of a reference type is null, so the conversion below runs on a null Object
			// rather than on a CounterParentFlip instance.
			UnityEngine.Object value = default(UnityEngine.Object);
   
            // Unity's implicit bool operator on Object returns false for null and for destroyed
            // objects. With the null value above, this gives false.
            bool value2 = (bool)value;
			// The type arguments mirror the operator's signature: one Object parameter, then the
			// Boolean result. Reflection:: is a namespace alias qualifier, so it resolves only to
			// the System.Reflection alias declared above and never to a type named Reflection.
			// default(MethodInfo) is null.
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            // The first argument is the call target, which is null as for a static member. The
            // single operand follows it.
            invoker.Invoke(null, value);
            // This second call passes only the target argument, so that form of Invoke is also
            // referenced for this type pairing.
            invoker.Invoke(null);
        }
		/// <summary>
		/// Applies the same pattern to Object's == operator under the CounterParentFlip name.
		/// </summary>
		[Preserve]
		public static void CounterParentFlip_op_Equality()
		{
			// Both operands start as null. Unity's == also treats a destroyed object as equal to
			// null, so this one operator serves both live checks and null checks.
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Two null operands give true.
            bool value2 = a == b;
			// Three type arguments, in order: left operand, right operand, result. They match
			// operator ==(Object, Object).
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            // The null target comes first, then a and b in the same order as the operator's
            // parameters.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Covers the != operator for the CounterParentFlip entry; the body is otherwise the same
		/// as the equality stub.
		/// </summary>
		[Preserve]
		public static void CounterParentFlip_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Unity's != is the negation of its ==, so null against null gives false.
            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Repeats the bool-conversion stub under the DamageOverTimeObject name. The body works
		/// only on UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void DamageOverTimeObject_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            // Casting a null Object gives false. A destroyed Object that is not null would give
            // false here too.
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for DamageOverTimeObject. Every value it creates is local, so calling it
		/// changes no state.
		/// </summary>
		[Preserve]
		public static void DamageOverTimeObject_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Two nulls compare equal under Unity's overloaded ==, so this gives true.
            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for DamageOverTimeObject.
		/// </summary>
		[Preserve]
		public static void DamageOverTimeObject_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Null against null gives false through !=.
            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the DelayedDrone entry. The operator expression and the invoker
		/// share no values that change, so these two steps could run in either order.
		/// </summary>
		[Preserve]
		public static void DelayedDrone_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			// Type arguments come parameter first and result last, so <Object, Boolean> describes
			// a one-operand function that returns bool.
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for DelayedDrone; a and b are both null.
		/// </summary>
		[Preserve]
		public static void DelayedDrone_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for DelayedDrone.
		/// </summary>
		[Preserve]
		public static void DelayedDrone_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			// The invoker uses the same three-argument pairing as the equality stubs, because !=
			// also takes two Objects and returns bool.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for DestroyTimer. [Preserve] keeps it and the references in its body.
		/// </summary>
		[Preserve]
		public static void DestroyTimer_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            // The target goes first; for a static operator it is null.
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for DestroyTimer. Its invoker is the same closed generic type that every
		/// equality and inequality method here builds.
		/// </summary>
		[Preserve]
		public static void DestroyTimer_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for DestroyTimer.
		/// </summary>
		[Preserve]
		public static void DestroyTimer_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Both sides are null, so the result is false.
            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the Dog entry. Its body matches the other conversion stubs and uses
		/// UnityEngine.Object only.
		/// </summary>
		[Preserve]
		public static void Dog_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            // A null Object converts to false.
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for Dog.
		/// </summary>
		[Preserve]
		public static void Dog_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // null == null gives true through Unity's overloaded operator, which also checks
            // whether the underlying native object still exists.
            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for Dog.
		/// </summary>
		[Preserve]
		public static void Dog_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Gives false for the two null operands.
            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the Drone entry. It takes no parameters and returns nothing, so
		/// callers get no result from it.
		/// </summary>
		[Preserve]
		public static void Drone_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            // The operand is null, so the result is false.
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for Drone; it builds the two-operand invoker shape.
		/// </summary>
		[Preserve]
		public static void Drone_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for Drone.
		/// </summary>
		[Preserve]
		public static void Drone_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			// Left, right and result are Object, Object and Boolean, matching operator !=.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the EnemyExplosion entry.
		/// </summary>
		[Preserve]
		public static void EnemyExplosion_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			// Built on the single-operand StaticFunctionInvoker from Unity.VisualScripting, whose
			// type arguments match the bool conversion.
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for EnemyExplosion.
		/// </summary>
		[Preserve]
		public static void EnemyExplosion_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for EnemyExplosion.
		/// </summary>
		[Preserve]
		public static void EnemyExplosion_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the EnemyMovement entry. Like the others, it never creates or looks
		/// up an EnemyMovement object.
		/// </summary>
		[Preserve]
		public static void EnemyMovement_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            // Passes the null target followed by the operand.
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for EnemyMovement; both operands are null.
		/// </summary>
		[Preserve]
		public static void EnemyMovement_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for EnemyMovement.
		/// </summary>
		[Preserve]
		public static void EnemyMovement_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            // This second call passes only the target, with no operands.
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the EnemyProjectile entry.
		/// </summary>
		[Preserve]
		public static void EnemyProjectile_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            // Gives false, because the operand is null.
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for EnemyProjectile.
		/// </summary>
		[Preserve]
		public static void EnemyProjectile_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for EnemyProjectile.
		/// </summary>
		[Preserve]
		public static void EnemyProjectile_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the EnemySpriteFlipper entry.
		/// </summary>
		[Preserve]
		public static void EnemySpriteFlipper_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for EnemySpriteFlipper. Only the == expression and the invoker
		/// construction differ from the conversion stub above it.
		/// </summary>
		[Preserve]
		public static void EnemySpriteFlipper_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for EnemySpriteFlipper.
		/// </summary>
		[Preserve]
		public static void EnemySpriteFlipper_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the FaceDirectionChecker entry.
		/// </summary>
		[Preserve]
		public static void FaceDirectionChecker_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            // The first call passes the null target and the null operand; the next call passes the
            // target alone.
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for FaceDirectionChecker.
		/// </summary>
		[Preserve]
		public static void FaceDirectionChecker_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for FaceDirectionChecker.
		/// </summary>
		[Preserve]
		public static void FaceDirectionChecker_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the FanProjectileSpawner entry.
		/// </summary>
		[Preserve]
		public static void FanProjectileSpawner_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for FanProjectileSpawner.
		/// </summary>
		[Preserve]
		public static void FanProjectileSpawner_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Gives true, because both operands are null.
            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for FanProjectileSpawner.
		/// </summary>
		[Preserve]
		public static void FanProjectileSpawner_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the FireBeamDamage entry.
		/// </summary>
		[Preserve]
		public static void FireBeamDamage_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for FireBeamDamage.
		/// </summary>
		[Preserve]
		public static void FireBeamDamage_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for FireBeamDamage.
		/// </summary>
		[Preserve]
		public static void FireBeamDamage_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the FriendlyProjectile entry.
		/// </summary>
		[Preserve]
		public static void FriendlyProjectile_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for FriendlyProjectile.
		/// </summary>
		[Preserve]
		public static void FriendlyProjectile_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for FriendlyProjectile.
		/// </summary>
		[Preserve]
		public static void FriendlyProjectile_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the Grenadier entry.
		/// </summary>
		[Preserve]
		public static void Grenadier_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for Grenadier.
		/// </summary>
		[Preserve]
		public static void Grenadier_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for Grenadier.
		/// </summary>
		[Preserve]
		public static void Grenadier_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub under the IgnorePlayerPhysicsCollision2D name. The body does no physics
		/// work; it only converts a null Object to bool.
		/// </summary>
		[Preserve]
		public static void IgnorePlayerPhysicsCollision2D_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for IgnorePlayerPhysicsCollision2D.
		/// </summary>
		[Preserve]
		public static void IgnorePlayerPhysicsCollision2D_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for IgnorePlayerPhysicsCollision2D.
		/// </summary>
		[Preserve]
		public static void IgnorePlayerPhysicsCollision2D_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the KamikazeDrone entry.
		/// </summary>
		[Preserve]
		public static void KamikazeDrone_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for KamikazeDrone.
		/// </summary>
		[Preserve]
		public static void KamikazeDrone_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for KamikazeDrone.
		/// </summary>
		[Preserve]
		public static void KamikazeDrone_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the Lunge entry.
		/// </summary>
		[Preserve]
		public static void Lunge_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for Lunge.
		/// </summary>
		[Preserve]
		public static void Lunge_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for Lunge.
		/// </summary>
		[Preserve]
		public static void Lunge_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the MissileAttack entry.
		/// </summary>
		[Preserve]
		public static void MissileAttack_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for MissileAttack.
		/// </summary>
		[Preserve]
		public static void MissileAttack_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Inequality stub for MissileAttack.
		/// </summary>
		[Preserve]
		public static void MissileAttack_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            bool value2 = a != b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Conversion stub for the MovingDamageOverTimeObject entry.
		/// </summary>
		[Preserve]
		public static void MovingDamageOverTimeObject_op_Implicit()
		{
			UnityEngine.Object value = default(UnityEngine.Object);
   
            // Gives false for the null operand, as in every conversion stub here.
            bool value2 = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
		/// <summary>
		/// Equality stub for MovingDamageOverTimeObject.
		/// </summary>
		[Preserve]
		public static void MovingDamageOverTimeObject_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);

            // Gives true, because both operands are null.
            bool value2 = a == b;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(Reflection::MethodInfo));
            // Passes the null target, then a and b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
    }
}
