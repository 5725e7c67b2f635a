/*
 * Keeps Unity Object operators and the Visual Scripting invokers that wrap them from being
 * stripped in an ahead-of-time build. Each static stub names a script type and one operator. It
 * then references that operator twice: once by a direct C# expression on default
 * UnityEngine.Object locals, and once through a closed StaticFunctionInvoker generic whose Invoke
 * signatures it calls. The [Preserve] attributes on the class and on every method tell Unity's
 * code stripping to keep them, even though nothing in this file calls them. The stubs share no
 * state, need no call order and return nothing they compute.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;

//This code is generated automatically to ensure that the called methods are retained in the AOT build.
namespace Unity.VisualScripting.Generated.Aot
{
    [Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Inequality stub under the DashBurstBehaviour name. Its operands are typed as
        /// UnityEngine.Object, so the operator it references is Object's != rather than any
        /// type-specific one.
        /// </summary>
        [Preserve]
        public static void DashBurstBehaviour_op_Inequality()
        {
            // Both operands start as default, that is null, because what matters is that the call
            // appears in compiled code, not the result of a real comparison.
            Object? lhs = default;
            Object? rhs = default;
            // Writing the comparison as an expression makes the compiler emit a call to Object's
            // op_Inequality, which the linker then sees and keeps. With two nulls it evaluates to
            // false, because Unity treats two null references as equal.
            var test = lhs != rhs;
            // Constructing the closed generic StaticFunctionInvoker<Object, Object, bool> makes an
            // AOT compiler generate native code for that exact instantiation, which cannot be
            // created at runtime without a JIT. The constructor is given null, as it is in every
            // stub here.
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            // Calling Invoke with a null target plus both operands references the argument-taking
            // Invoke signature of this instantiation, so that signature is compiled too.
            invoker.Invoke(null, lhs, rhs);
            // This second call passes only the first argument, so it binds to a different Invoke
            // signature, which is kept as well. Removing either call could let that entry point be
            // stripped.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Stub for Object's implicit conversion to bool, the check Unity uses to tell whether an
        /// object reference is non-null and not destroyed.
        /// </summary>
        [Preserve]
        public static void DashSpawnGimmick_op_Implicit()
        {
            Object? value = default;
            // The explicit cast in source still calls Object's implicit bool operator. For the
            // null value here it yields false.
            var test = (bool)value;
            // This invoker has one parameter type and a bool result, matching the one-operand
            // conversion, unlike the two-operand invokers used for == and !=.
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub with the same shape as the inequality stubs, but referencing Object's
        /// op_Equality.
        /// </summary>
        [Preserve]
        public static void DashSpawnGimmick_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            // With both operands null, Unity's == returns true, the mirror of the false that !=
            // gives for the same inputs.
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Completes the trio of implicit, == and != stubs for the DashSpawnGimmick name. A further
        /// name follows the same shape: one method per operator, each with a direct expression and
        /// an invoker.
        /// </summary>
        [Preserve]
        public static void DashSpawnGimmick_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The DashSpawnGimmickExample stubs repeat the DashSpawnGimmick ones exactly. The operator
        /// and invoker types do not depend on the name, which serves to keep method names unique
        /// within the class.
        /// </summary>
        [Preserve]
        public static void DashSpawnGimmickExample_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void DashSpawnGimmickExample_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            // The == result is assigned to a local so the call stays inside an expression, since
            // C# rejects a bare comparison written as a statement.
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The invoker type here is the same StaticFunctionInvoker&lt;Object, Object, bool&gt; as
        /// in the other comparison stubs. Repeated instantiations therefore add no new generic
        /// code, just another reference to it.
        /// </summary>
        [Preserve]
        public static void DashSpawnGimmickExample_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The BaseStats stubs begin here and follow the same implicit, ==, != order used for each
        /// name.
        /// </summary>
        [Preserve]
        public static void BaseStats_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BaseStats_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BaseStats_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The operand type stays Object here too. Object is the common base of Unity's components
        /// and ScriptableObject assets, so one set of operator references serves either kind.
        /// </summary>
        [Preserve]
        public static void BaseStatsScriptableObject_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BaseStatsScriptableObject_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BaseStatsScriptableObject_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// DashColliderDisabler stubs. As everywhere in this class, the locals are declared
        /// Object?, so the nullable annotation matches the default null they hold.
        /// </summary>
        [Preserve]
        public static void DashColliderDisabler_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void DashColliderDisabler_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void DashColliderDisabler_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// DeviceDetectionExample stubs follow. Keeping them matters for builds without a JIT,
        /// where code reached only through an invoker or reflection has nothing else referencing
        /// it.
        /// </summary>
        [Preserve]
        public static void DeviceDetectionExample_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void DeviceDetectionExample_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void DeviceDetectionExample_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// FollowFormation trio. Renaming a stub does not change what it preserves, because
        /// preservation comes from the operators and invoker types it references, not from its
        /// name.
        /// </summary>
        [Preserve]
        public static void FollowFormation_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void FollowFormation_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void FollowFormation_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerMovement_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            // This call passes just the target, while the line above passes the target and the
            // single operand, so both forms of Invoke are referenced for the one-operand invoker.
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerMovement_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerMovement_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// PlayerStatusEffectManager stubs, again covering the same three operators. Each stub's
        /// name is the type name, an underscore, then op_Implicit, op_Equality or op_Inequality
        /// after the CLR operator method names.
        /// </summary>
        [Preserve]
        public static void PlayerStatusEffectManager_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerStatusEffectManager_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerStatusEffectManager_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// PositionRotator trio. Like the others, its bodies reference only Object operators and
        /// invokers and use no PositionRotator member.
        /// </summary>
        [Preserve]
        public static void PositionRotator_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PositionRotator_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PositionRotator_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Satellite stubs. The operator calls here resolve at compile time to Object's static
        /// operators, because the locals' static type is Object, whatever might be assigned at
        /// runtime.
        /// </summary>
        [Preserve]
        public static void Satellite_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Satellite_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Satellite_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// FriendlyUnit trio. Order inside each trio does not matter, since the stubs share no
        /// state and none calls another.
        /// </summary>
        [Preserve]
        public static void FriendlyUnit_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void FriendlyUnit_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void FriendlyUnit_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// HealingGimmick stubs, placed before HealingGimmickExample's. Each of the two names gets
        /// its own trio, even though the bodies are identical.
        /// </summary>
        [Preserve]
        public static void HealingGimmick_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void HealingGimmick_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void HealingGimmick_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void HealingGimmickExample_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void HealingGimmickExample_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void HealingGimmickExample_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// InventoryManager stubs. The invoker built in each method is held only in a local, so
        /// nothing here keeps it past the call.
        /// </summary>
        [Preserve]
        public static void InventoryManager_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void InventoryManager_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void InventoryManager_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Stubs for the package names begin here: AlithLBPackage, BoLBPackage, JezerinLBPackage
        /// and KiritsukiLBPackage each get the full trio.
        /// </summary>
        [Preserve]
        public static void AlithLBPackage_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void AlithLBPackage_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void AlithLBPackage_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BoLBPackage_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BoLBPackage_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BoLBPackage_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void JezerinLBPackage_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void JezerinLBPackage_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void JezerinLBPackage_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void KiritsukiLBPackage_op_Implicit()
        {
            Object? value = default;
            var test = (bool)value;
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void KiritsukiLBPackage_op_Equality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs == rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void KiritsukiLBPackage_op_Inequality()
        {
            Object? lhs = default;
            Object? rhs = default;
            var test = lhs != rhs;
            var invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, lhs, rhs);
            invoker.Invoke(null);
        }
        /// <summary>
        /// LBPackage gets the implicit bool stub, which ends the class; its body matches the other
        /// conversion stubs.
        /// </summary>
        [Preserve]
        public static void LBPackage_op_Implicit()
        {
            // Null again, so the cast on the next line yields false when evaluated.
            Object? value = default;
            var test = (bool)value;
            // This is the same one-operand invoker instantiation as every other conversion stub,
            // so it shares the generated code already needed for them.
            var invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            // Passing just the target again references the shorter Invoke signature for this
            // instantiation.
            invoker.Invoke(null);
        }
    }
}
