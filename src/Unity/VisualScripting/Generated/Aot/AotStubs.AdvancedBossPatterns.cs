/*
 * Keeps the operators declared on UnityEngine.Object, and the StaticFunctionInvoker types closed
 * over them, present in builds compiled ahead of time, where Visual Scripting cannot create
 * generic code while the game runs. Each method has one of three shapes: an implicit conversion to
 * bool, an equality test or an inequality test. Each first applies the operator directly to null
 * locals, then builds an invoker with the same type arguments and calls two of its Invoke
 * overloads. The bodies read only UnityEngine.Object, so methods with different name prefixes
 * contain identical code. No state is shared and no call order matters, because the methods work
 * through the references they contain rather than through their results.
 */
using UnityEngine.Scripting;
using Unity.VisualScripting;
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// [Preserve] tells Unity's managed code stripping to keep this method even though nothing
        /// in this class calls it. Without the attribute the method, and the references it holds,
        /// could be removed from the build.
        /// </summary>
        [Preserve]
        public static void ABPLeftTrackingMissiles_op_Inequality()
        {
            // Null locals are enough here, because the operator is chosen from the declared type
            // UnityEngine.Object at compile time, not from any runtime value.
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // With both sides null, UnityEngine.Object's != yields false. The result is stored in
            // a discard-style local and never read, because only the reference to the operator
            // matters.
            bool ___ = _ != __;
            // Passing default gives the constructor a null argument. The line still names the
            // closed type StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>, and
            // naming it is what makes that instantiation exist in an ahead-of-time build.
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Uses the overload that takes a target followed by one typed value per parameter.
            // Here the target is default and the values are the two null locals, so that overload
            // is kept for these type arguments.
            ____.Invoke(default, _, __);
            // Uses the overload that takes only a target. Referencing both overloads ensures
            // neither is missing when a graph reaches the invoker through either path.
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPObjectSwitch_op_Implicit()
        {
            // The implicit bool shape needs only a single operand, unlike the comparison shapes,
            // which need two.
            UnityEngine.Object _ = null;
            // UnityEngine.Object's implicit bool conversion yields false for a null reference.
            // Here that gives false, and the assignment exists only to pull in the conversion
            // operator.
            bool __ = _;
            // The two type arguments mirror the conversion: one UnityEngine.Object input and a
            // bool result.
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            // As in the comparison shapes, the target-only Invoke overload is referenced next to
            // the one that takes a typed value.
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPObjectSwitch_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // With both operands null, UnityEngine.Object's == yields true. Like the other direct
            // operator uses, the result is not read afterwards.
            bool ___ = _ == __;
            // Equality and inequality both close the invoker over two UnityEngine.Object values
            // and a bool. Repeating the same instantiation across methods names one type, not
            // several copies.
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPObjectSwitch_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Inequality with two nulls gives false, the opposite of the equality stub just above.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPOrbitingRingAttack_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Same conversion as the earlier implicit stub: a null UnityEngine.Object becomes
            // false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPOrbitingRingAttack_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Two null operands again make == true. The operator resolved is the one on
            // UnityEngine.Object, whatever the method's prefix suggests.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPOrbitingRingAttack_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // A null compared with a null under != gives false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPQuickSlash_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Null converts to false through the implicit operator.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPQuickSlash_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // == on two nulls is true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPQuickSlash_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // != on two nulls is false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPRandomBomb_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Converting the null local gives false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPRandomBomb_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Both operands null, so == yields true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPRandomBomb_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Both operands null, so != yields false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPRightLaser_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The implicit operator turns null into false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPRightLaser_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // The equality operator returns true when both sides are null.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPRightLaser_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // The inequality operator returns false when both sides are null.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPRingOfFire_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Null passed through the bool conversion yields false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPRingOfFire_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Equality between the two null locals holds, giving true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPRingOfFire_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Inequality between the two null locals fails, giving false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPShootByAnimation_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The conversion is resolved on UnityEngine.Object, and null gives false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPShootByAnimation_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // The two nulls compare equal, so the value is true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPShootByAnimation_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // The two nulls are not unequal, so the value is false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPShootingStarBurst_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // A null reference converts to false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPShootingStarBurst_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Both null, equality true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPShootingStarBurst_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Both null, inequality false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSimpleActivator_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Converting null with the implicit operator gives false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPSimpleActivator_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // For two null references == gives true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSimpleActivator_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // For two null references != gives false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSimpleMovement_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The implicit bool of a null object is false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPSimpleMovement_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Null equals null under this operator, so the value is true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSimpleMovement_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Null is not unequal to null, so the value is false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSingleTargetedGrenade_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Null converts to false through the implicit operator.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPSingleTargetedGrenade_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // With both operands null, equality yields true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSingleTargetedGrenade_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // With both operands null, inequality yields false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPStart_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Implicit conversion of the null local yields false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPStart_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Comparing two nulls with == yields true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPStart_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Comparing two nulls with != yields false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSummonByShootPoint_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Null becomes false when converted to bool.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPSummonByShootPoint_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // == between the two nulls evaluates to true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPSummonByShootPoint_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // != between the two nulls evaluates to false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPTeleport_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The bool conversion of null evaluates to false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPTeleport_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Equality of two null references evaluates to true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPTeleport_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Inequality of two null references evaluates to false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPTeleportShootingStar_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The implicit operator on a null reference yields false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPTeleportShootingStar_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Both locals null, so == gives true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPTeleportShootingStar_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Both locals null, so != gives false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPTripleSlash_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The conversion operator maps null to false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPTripleSlash_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // The equality operator maps two nulls to true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPTripleSlash_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // The inequality operator maps two nulls to false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPWebAmbushPattern_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // A null UnityEngine.Object converts to false here too.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPWebAmbushPattern_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Two nulls compared for equality give true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPWebAmbushPattern_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Two nulls compared for inequality give false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPZigzagDashSpawn_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The implicit conversion of null to bool gives false.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPZigzagDashSpawn_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Equality on the null pair gives true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPZigzagDashSpawn_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Inequality on the null pair gives false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPZigzagDashSpawnStateBehaviour_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // Converting null gives false, as in every implicit stub.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            ___.Invoke(default, _);
            ___.Invoke(default);
        }

        [Preserve]
        public static void ABPZigzagDashSpawnStateBehaviour_op_Equality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Two null operands make == true.
            bool ___ = _ == __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        [Preserve]
        public static void ABPZigzagDashSpawnStateBehaviour_op_Inequality()
        {
            UnityEngine.Object _ = null;
            UnityEngine.Object __ = null;
            // Two null operands make != false.
            bool ___ = _ != __;
            var ____ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            ____.Invoke(default, _, __);
            ____.Invoke(default);
        }

        /// <summary>
        /// Unlike the prefixed groups before it, this name has only the implicit conversion stub
        /// and no equality or inequality stubs.
        /// </summary>
        [Preserve]
        public static void AdvancedBossPattern_op_Implicit()
        {
            UnityEngine.Object _ = null;
            // The implicit operator yields false for this null local.
            bool __ = _;
            var ___ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // Uses the overload with the target and one typed value, keeping it for the
            // one-argument instantiation.
            ___.Invoke(default, _);
            // Uses the target-only overload for the same instantiation.
            ___.Invoke(default);
        }
    }
}
