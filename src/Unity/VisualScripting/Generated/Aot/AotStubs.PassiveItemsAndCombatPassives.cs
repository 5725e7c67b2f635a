/*
 * Keeps visual-scripting operator calls on UnityEngine.Object reachable in ahead-of-time builds.
 * It covers a list of types that runs from scene helpers to passive items and combat passives.
 * Each stub applies one operator to default UnityEngine.Object locals: the implicit bool
 * conversion, == or !=. It then builds a StaticFunctionInvoker closed over the operator's argument
 * and bool return types and calls Invoke in two forms. The stubs share no state, need no call
 * order and discard every value they compute. Because every operand is typed UnityEngine.Object,
 * each stub names the base-class operator, and the type name in the method name only labels the
 * stub.
 */
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve, from UnityEngine.Scripting, keeps this method from being stripped as unused
        /// managed code, so the operator and generic-type references in its body stay in the build.
        /// The same attribute sits on every stub in this class, and a new stub without it could be
        /// removed.
        /// </summary>
        [Preserve]
        public static void QuitScene_op_Implicit()
        {
            // The local is declared as UnityEngine.Object, not as a derived type, so the cast
            // below binds to the base class's implicit bool operator. Default leaves it null, and
            // for null that operator yields false.
            UnityEngine.Object value = default;
            // The result is never read. The cast is here only so that the operator method is
            // referenced, and removing it would drop that reference.
            var result = (bool)value;
            // The type arguments mirror the conversion's signature, one UnityEngine.Object in and
            // bool out, so this closed generic invoker type is referenced alongside the operator.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // This call passes default for the first argument and the operand second, which covers
            // the Invoke form that carries an operand.
            invoker.Invoke(default, value);
            // A call with a single null argument covers the form that carries no operands, so both
            // ways of invoking the closed type are referenced.
            invoker.Invoke(null);
        }

        /// <summary>
        /// The equality stub for the same label, built the same way with two operands instead of
        /// one.
        /// </summary>
        [Preserve]
        public static void QuitScene_op_Equality()
        {
            // Both operands are typed UnityEngine.Object, so == resolves to Unity's overloaded
            // operator rather than reference equality on object. That operator also treats a
            // destroyed object as equal to null.
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            // With both locals left at default, this compares null with null, and the result is
            // true.
            var result = lhs == rhs;
            // Two UnityEngine.Object arguments and a bool return make the binary-operator shape.
            // Every equality and inequality stub below closes over this same type, so the repeats
            // only keep it reachable.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The first slot gets default, then lhs and rhs in the same left-to-right order as the
            // operator.
            invoker.Invoke(default, lhs, rhs);
            // This mirrors the single-argument call of the conversion stub, for the binary invoker
            // type.
            invoker.Invoke(null);
        }

        /// <summary>
        /// The inequality stub completes the trio of conversion, equality and inequality that each
        /// label repeats.
        /// </summary>
        [Preserve]
        public static void QuitScene_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            // With both operands null, != gives false, the negation of the true from the equality
            // stub above.
            var result = lhs != rhs;
            // The invoker type is the same closed type as in the equality stub, because != has the
            // same signature as ==.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// RadiusGizmo gets the same three stubs as QuitScene. Each label keeps its own copy of the
        /// bodies rather than calling a shared helper, so a change to the pattern has to be made in
        /// every copy.
        /// </summary>
        [Preserve]
        public static void RadiusGizmo_op_Implicit()
        {
            UnityEngine.Object value = default;
            // As before, a null UnityEngine.Object converts to false.
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void RadiusGizmo_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            // null == null again gives true, which leaves nothing here that depends on any
            // particular component being present.
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void RadiusGizmo_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The Rescuer stubs begin here. Their bodies are identical to the ones above, with only
        /// the method names differing.
        /// </summary>
        [Preserve]
        public static void Rescuer_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Rescuer_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            // The equality result is unused, as in every stub. The line exists for the operator
            // reference it creates.
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Rescuer_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The RewiredInputModuleLinker stubs follow the same three-part layout.
        /// </summary>
        [Preserve]
        public static void RewiredInputModuleLinker_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            // This is the target-only Invoke form again, kept for each label so that each stub
            // references both call forms on its own.
            invoker.Invoke(null);
        }

        [Preserve]
        public static void RewiredInputModuleLinker_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void RewiredInputModuleLinker_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The SceneAtmosphereController stubs follow.
        /// </summary>
        [Preserve]
        public static void SceneAtmosphereController_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void SceneAtmosphereController_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            // With lhs and rhs both default, the overloaded == returns true here, just as it does
            // for every other label.
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void SceneAtmosphereController_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The ScriptDetector stubs begin. The operand type stays UnityEngine.Object, not
        /// ScriptDetector, so no member of that type is referenced.
        /// </summary>
        [Preserve]
        public static void ScriptDetector_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ScriptDetector_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ScriptDetector_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The ShadowOpacityController stubs come next, in the same conversion, equality and
        /// inequality order.
        /// </summary>
        [Preserve]
        public static void ShadowOpacityController_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ShadowOpacityController_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ShadowOpacityController_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The SimpleBacklogAvatarDisplay stubs follow. After this group the list moves on to the
        /// passive-item types.
        /// </summary>
        [Preserve]
        public static void SimpleBacklogAvatarDisplay_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void SimpleBacklogAvatarDisplay_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void SimpleBacklogAvatarDisplay_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The PassiveItem stubs begin the passive-item group, with the same bodies as the
        /// scene-helper stubs above.
        /// </summary>
        [Preserve]
        public static void PassiveItem_op_Implicit()
        {
            UnityEngine.Object value = default;
            // For a null operand the implicit conversion gives false, so graph code that tests an
            // unset PassiveItem reference through this operator sees false.
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItem_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItem_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The PassiveItemMovement stubs follow.
        /// </summary>
        [Preserve]
        public static void PassiveItemMovement_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItemMovement_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItemMovement_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The PassiveItemReceiver stubs follow.
        /// </summary>
        [Preserve]
        public static void PassiveItemReceiver_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItemReceiver_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItemReceiver_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// PassiveItemScriptableObject is also covered through UnityEngine.Object, whose operators
        /// apply to assets as well as components.
        /// </summary>
        [Preserve]
        public static void PassiveItemScriptableObject_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItemScriptableObject_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PassiveItemScriptableObject_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The combat-passive group starts with AoePassive, still using the same three-part layout.
        /// </summary>
        [Preserve]
        public static void AoePassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void AoePassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void AoePassive_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The CooldownPassive stubs follow.
        /// </summary>
        [Preserve]
        public static void CooldownPassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CooldownPassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CooldownPassive_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The CritPassive stubs follow.
        /// </summary>
        [Preserve]
        public static void CritPassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CritPassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            // This is null compared with null through Unity's operator, which gives true.
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CritPassive_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The DamagePassive stubs follow.
        /// </summary>
        [Preserve]
        public static void DamagePassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void DamagePassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void DamagePassive_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The DefendPassive stubs follow.
        /// </summary>
        [Preserve]
        public static void DefendPassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void DefendPassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void DefendPassive_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The DurationPassive stubs follow.
        /// </summary>
        [Preserve]
        public static void DurationPassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void DurationPassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void DurationPassive_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The EvasionPassive stubs follow.
        /// </summary>
        [Preserve]
        public static void EvasionPassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void EvasionPassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void EvasionPassive_op_Inequality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            // With both operands null, != gives false.
            var result = lhs != rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(default, lhs, rhs);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The FrontBackPassive conversion stub has the same body as every other conversion stub.
        /// </summary>
        [Preserve]
        public static void FrontBackPassive_op_Implicit()
        {
            UnityEngine.Object value = default;
            var result = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(default, value);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This is the FrontBackPassive equality stub. Like the others, it references Unity's ==
        /// operator and the two-operand invoker type.
        /// </summary>
        [Preserve]
        public static void FrontBackPassive_op_Equality()
        {
            UnityEngine.Object lhs = default;
            UnityEngine.Object rhs = default;
            var result = lhs == rhs;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The operands go in after the default first argument, which matches the binary call
            // form used throughout this class.
            invoker.Invoke(default, lhs, rhs);
            // The target-only call is the last Invoke reference in the class.
            invoker.Invoke(null);
        }
    }
}
