/*
 * Holds ahead-of-time stubs for Unity Visual Scripting. Each preserved static method references
 * UnityEngine.Object's implicit bool conversion, its == operator or its != operator, together with
 * the matching StaticFunctionInvoker generic type, so that these exist in ahead-of-time compiled
 * builds, where they cannot be generated at run time. The methods share no state and need no call
 * order. Every body declares its own null locals, evaluates the operator into a discard,
 * constructs an invoker with null and calls Invoke twice. The method names differ per type, but
 * every body works only on UnityEngine.Object operands, since the operators are declared there and
 * inherited by derived types.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
        /// <summary>
        /// Preserve keeps this method from being removed by Unity's managed code stripping, even
        /// though nothing in this file calls it. Without the attribute, the method could be
        /// stripped, and the operator and invoker references inside it would go with it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPChargeAndSmashChild_op_Inequality()
        {
        	// Both locals are typed as UnityEngine.Object and hold null, so the operator below
        	// resolves to UnityEngine.Object's overload rather than to reference comparison on
        	// object.
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	// The discard receives the result of UnityEngine.Object's overloaded !=. With both
        	// sides null it evaluates to false, because Unity's comparison treats two null
        	// references as equal.
        	_ = a != b;
        	// The type arguments list the two parameter types followed by the Boolean result,
        	// matching the op_Inequality signature (Object, Object) -> bool. The constructor is
        	// given null here.
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	// The first Invoke passes a null target, as fits a static operator with no instance,
        	// followed by both operands in typed form, which references the strongly typed call
        	// path for this instantiation.
        	inv.Invoke(null, a, b);
        	// The second Invoke is given only the null target and no operands. It therefore
        	// references whichever Invoke overload accepts that argument shape for the same
        	// instantiation.
        	inv.Invoke(null);
        }

        /// <summary>
        /// Stub for the implicit UnityEngine.Object-to-bool conversion. The body follows the same
        /// pattern as the operator stubs, with one operand instead of two.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPDashBurst_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	// The cast calls UnityEngine.Object's implicit bool operator. It yields true only for
        	// a non-null object that has not been destroyed, so for the null local here it yields
        	// false.
        	_ = (bool)a;
        	// The conversion has one parameter, so the invoker takes two type arguments: the
        	// UnityEngine.Object operand and the Boolean result.
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	// A null target plus the single operand mirrors the one-argument signature of the
        	// conversion.
        	inv.Invoke(null, a);
        	// As in the two-operand stubs, this call repeats the invoker reference with the target
        	// alone.
        	inv.Invoke(null);
        }

        /// <summary>
        /// Equality stub with the same shape as the inequality one, but it references
        /// UnityEngine.Object's == overload instead.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPDashBurst_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	// Unity's == reports two null references as equal, so this evaluates to true. The same
        	// comparison would also treat a destroyed object as equal to null.
        	_ = a == b;
        	// Equality and inequality share the instantiation
        	// StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>,
        	// because both operators have the signature (Object, Object) -> bool.
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPDashBurst_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	// Here != is simply the negation of == on the same operands. Two null locals give
        	// false, while a null and a live object would give true.
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The MovementOnly variant references the same conversion as the stub above. Its invoker
        /// type StaticFunctionInvoker&lt;UnityEngine.Object, System.Boolean&gt; is identical, so
        /// both stubs point at one instantiation.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPDashBurstMovementOnly_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        /// <summary>
        /// Same == reference as the other equality stubs. Only the method name differs, and the
        /// operands stay typed as UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPDashBurstMovementOnly_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the MovementOnly name. The trace matches the others: null != null
        /// evaluates to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPDashBurstMovementOnly_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The implicit, equality and inequality stubs for each name come as a group of three, in
        /// that order. Each of the three stands alone, and none calls another.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPMidFlip_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPMidFlip_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	// With a and b both null, this == evaluates to true, the same as in every equality
        	// stub here.
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPMidFlip_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the MidFlipMovementOnly name. Its body is identical to the
        /// conversion stubs above, so it adds no new instantiation beyond the preserved method
        /// itself.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPMidFlipMovementOnly_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPMidFlipMovementOnly_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPMidFlipMovementOnly_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The RoseFlurry group repeats the three-stub pattern unchanged. Adding a stub for another
        /// type means copying this group and changing only the method names.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPRoseFlurry_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPRoseFlurry_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPRoseFlurry_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The Remote-suffixed group follows the same pattern. Its bodies still use
        /// UnityEngine.Object, not the named type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPRoseFlurryRemote_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPRoseFlurryRemote_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPRoseFlurryRemote_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The SimpleIdle conversion stub. Here (bool)null evaluates to false before the invoker
        /// lines run.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ABPSimpleIdle_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPSimpleIdle_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ABPSimpleIdle_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The ChargeAndSmashChild group begins here with its conversion stub, and its equality and
        /// inequality stubs follow.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ChargeAndSmashChild_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ChargeAndSmashChild_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ChargeAndSmashChild_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The CurvingProjectile group has the same three stubs. The operand type in each body is
        /// still UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CurvingProjectile_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CurvingProjectile_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CurvingProjectile_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The DashBurst group, without the prefix, repeats the references made by the prefixed
        /// DashBurst stubs earlier in the class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DashBurst_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DashBurst_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DashBurst_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The MidFlip group, again without the prefix, follows the same pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MidFlip_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void MidFlip_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void MidFlip_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The SmashTrigger group. The discarded expressions give false for the conversion, true
        /// for == and false for != on the null locals.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SmashTrigger_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void SmashTrigger_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void SmashTrigger_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The ShootingStarAttackBurstTester group has the same three-stub shape. Each method
        /// builds its own invoker, so no invoker instance is shared between stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackBurstTester_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackBurstTester_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackBurstTester_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The ShootingStarAttackController group. Its conversion stub passes one operand, and its
        /// two operator stubs pass two.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackController_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackController_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackController_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The ShootingStarAttackTester group follows the same pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackTester_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackTester_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarAttackTester_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The ShootingStarLaser group. All three of its invokers are created with a null
        /// constructor argument, like every invoker in this class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarLaser_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarLaser_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ShootingStarLaser_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The SimpleBossSpawnPattern group follows the same three-stub pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SimpleBossSpawnPattern_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void SimpleBossSpawnPattern_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void SimpleBossSpawnPattern_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The ChainProjectilePattern group has the same pattern, with UnityEngine.Object operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ChainProjectilePattern_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ChainProjectilePattern_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ChainProjectilePattern_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The SkeletonKingIdlePattern group follows the same pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SkeletonKingIdlePattern_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void SkeletonKingIdlePattern_op_Equality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a == b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void SkeletonKingIdlePattern_op_Inequality()
        {
        	UnityEngine.Object a = null;
        	UnityEngine.Object b = null;
        	_ = a != b;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        	inv.Invoke(null, a, b);
        	inv.Invoke(null);
        }

        /// <summary>
        /// The SpawnWavePattern conversion stub uses the one-operand shape: a cast to bool, then
        /// StaticFunctionInvoker&lt;UnityEngine.Object, System.Boolean&gt;.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpawnWavePattern_op_Implicit()
        {
        	UnityEngine.Object a = null;
        	_ = (bool)a;
        	var inv = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        	// As in every conversion stub, the typed call passes a null target and a single
        	// operand, and the call after it passes only the target.
        	inv.Invoke(null, a);
        	inv.Invoke(null);
        }
	}
}
