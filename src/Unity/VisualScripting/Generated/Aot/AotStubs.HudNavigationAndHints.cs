/*
 * Holds parameterless static stubs, each marked [Preserve], that use UnityEngine.Object's implicit
 * bool conversion and its == and != operators, and that build a StaticFunctionInvoker closed over
 * the matching argument types. Every stub works on UnityEngine.Object locals set to null, so each
 * name prefix maps to the same three base-class operators; only the prefix differs between trios.
 * Each stub evaluates its operator into a discard and then calls Invoke twice: once with the full
 * argument list and once with only null. No stub returns a value or shares state with another, so
 * they can be called in any order.
 */
using System;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    [Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Stubs come in trios per name prefix, in the order implicit bool, ==, then !=. Each
        /// method also carries [Preserve], so the attribute applies to the method itself and not
        /// only to its declaring type.
        /// </summary>
        [Preserve]
        public static void FloatingText_op_Implicit()
        {
            // The local is declared as UnityEngine.Object, not as the prefix type, so the
            // conversion below binds to the operator declared on UnityEngine.Object.
            UnityEngine.Object target = null;
            // The cast calls UnityEngine.Object's implicit bool operator, which yields false for a
            // null reference; here target is null, so the value is false. The discard keeps the
            // call in the method and drops its result.
            _ = (bool)target;
            // The type arguments pair the conversion's single UnityEngine.Object input with its
            // bool result. Changing either one would close the generic invoker over a different
            // pair of types.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The call passes null and then target, giving one argument per conversion input after
            // the leading null.
            invoker.Invoke(null, target);
            // The same invoker is called again with only null, so a shorter Invoke argument list
            // is also used for this type pairing.
            invoker.Invoke(null);
        }

        /// <summary>
        /// The equality stub follows the same pattern as the conversion stub, but with two
        /// operands.
        /// </summary>
        [Preserve]
        public static void FloatingText_op_Equality()
        {
            // Both operands are typed as UnityEngine.Object, so the == below binds to Unity's
            // overloaded operator rather than to plain reference equality on object.
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Unity's == treats two null references as equal, so with left and right both null
            // this evaluates to true.
            _ = left == right;
            // Three type arguments: the two operand types in order, then the bool result of the
            // comparison.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Passes null and then both operands in left-then-right order, matching the operator's
            // parameter order.
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This is the inequality member of the FloatingText trio; its body differs from the
        /// equality stub only in the operator.
        /// </summary>
        [Preserve]
        public static void FloatingText_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Unity's != is the negation of its ==, so two null operands give false here, the
            // opposite of the true in the equality stub.
            _ = left != right;
            // The invoker shape is identical to the equality stub's, because both operators take
            // two UnityEngine.Object values and return bool.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The GameOverButton trio repeats the FloatingText pattern exactly; only the method names
        /// change, and the same UnityEngine.Object operators are referenced.
        /// </summary>
        [Preserve]
        public static void GameOverButton_op_Implicit()
        {
            UnityEngine.Object target = null;
            // With target null the conversion yields false. A non-null reference to a destroyed
            // Unity object would also convert to false, because the operator checks whether the
            // object is still alive, not only whether the reference is null.
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void GameOverButton_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Both sides are null, so this comparison is true; the operands are not of type
            // GameOverButton, so no override on that type is involved.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void GameOverButton_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Evaluates to false for the two null operands, again through UnityEngine.Object's
            // operator.
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The HealthBar stubs reference the same three operators as every other trio. Adding a new
        /// prefix means copying all three methods together so the set stays complete.
        /// </summary>
        [Preserve]
        public static void HealthBar_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            // The generic arguments must stay UnityEngine.Object and bool to match the conversion.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HealthBar_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            // Argument order here is left type, right type, result type; both operand types are
            // the same, so swapping them changes nothing.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HealthBar_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The CharacterHUDPortrait trio follows the same three-step body: declare null locals,
        /// apply the operator into a discard, then build an invoker and call it twice.
        /// </summary>
        [Preserve]
        public static void CharacterHUDPortrait_op_Implicit()
        {
            UnityEngine.Object target = null;
            // false, since target is null.
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CharacterHUDPortrait_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // true, because Unity's == reports two nulls as equal.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CharacterHUDPortrait_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // false, the negation of the equality result above.
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The CharacterPortraitStateTracker stubs are the same as the trios above under a
        /// different prefix.
        /// </summary>
        [Preserve]
        public static void CharacterPortraitStateTracker_op_Implicit()
        {
            UnityEngine.Object target = null;
            // The implicit operator is what runs when a UnityEngine.Object is used directly as a
            // condition, so this cast covers that form too.
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CharacterPortraitStateTracker_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Passes both null operands after the leading null, in the same order as the
            // comparison above.
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CharacterPortraitStateTracker_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            // The single-argument call runs after the full call, as in every stub in this class.
            invoker.Invoke(null);
        }

        /// <summary>
        /// The Checkpoint trio references UnityEngine.Object's operators through locals of that
        /// base type.
        /// </summary>
        [Preserve]
        public static void Checkpoint_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Checkpoint_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // With both operands null, this comparison is true.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Checkpoint_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // With both operands null, this comparison is false.
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// CheckpointManager has its own trio even though its body matches Checkpoint's. Each
        /// prefix gets a full set of three stubs, whatever the other prefixes contain.
        /// </summary>
        [Preserve]
        public static void CheckpointManager_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            // The constructor argument is null here, as in every stub.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CheckpointManager_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void CheckpointManager_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The FrogNavigation trio follows the same layout; the operator calls inside do not depend
        /// on the prefix.
        /// </summary>
        [Preserve]
        public static void FrogNavigation_op_Implicit()
        {
            UnityEngine.Object target = null;
            // false for the null target.
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FrogNavigation_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // true for two nulls under Unity's equality.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void FrogNavigation_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // false for two nulls.
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The HintSystem stubs keep the conversion, equality, inequality order used throughout.
        /// </summary>
        [Preserve]
        public static void HintSystem_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HintSystem_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both operands are forwarded after the leading null, matching the two-parameter
            // operator.
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HintSystem_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The HintTrigger trio references the same base operators; no member of the prefix type is
        /// called.
        /// </summary>
        [Preserve]
        public static void HintTrigger_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HintTrigger_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // This evaluates to true, because the overload, not reference identity, decides
            // equality for UnityEngine.Object operands.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HintTrigger_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The HudFader trio has the same three stubs as every other prefix.
        /// </summary>
        [Preserve]
        public static void HudFader_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            // One input type and one result type, as in every conversion stub.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HudFader_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HudFader_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The ImportantItem trio repeats the common body.
        /// </summary>
        [Preserve]
        public static void ImportantItem_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ImportantItem_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // With both operands null, the comparison is true.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ImportantItem_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// ImportantItemIndicator keeps its own complete trio, separate from ImportantItem, as with
        /// the Checkpoint and CheckpointManager pair.
        /// </summary>
        [Preserve]
        public static void ImportantItemIndicator_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ImportantItemIndicator_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void ImportantItemIndicator_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // With both operands null, this is false.
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The NavigationArrow trio is the first of three navigation-prefixed sets, each with all
        /// three stubs.
        /// </summary>
        [Preserve]
        public static void NavigationArrow_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void NavigationArrow_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // true for the two null operands.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void NavigationArrow_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The NavigationDistance stubs are the same as NavigationArrow's under another prefix.
        /// </summary>
        [Preserve]
        public static void NavigationDistance_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            // The generic type arguments stay <UnityEngine.Object, bool> whatever the prefix.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void NavigationDistance_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void NavigationDistance_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The NavigationTrigger trio completes the navigation-prefixed sets.
        /// </summary>
        [Preserve]
        public static void NavigationTrigger_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void NavigationTrigger_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void NavigationTrigger_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // With both operands null, this is false.
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The OffScreenIndicator trio uses the same three-step body.
        /// </summary>
        [Preserve]
        public static void OffScreenIndicator_op_Implicit()
        {
            UnityEngine.Object target = null;
            // The conversion of the null target yields false.
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void OffScreenIndicator_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void OffScreenIndicator_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// PartyHUD and PartyHUDController each get their own trio.
        /// </summary>
        [Preserve]
        public static void PartyHUD_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PartyHUD_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // true for two nulls.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PartyHUD_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The PartyHUDController stubs repeat PartyHUD's body.
        /// </summary>
        [Preserve]
        public static void PartyHUDController_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PartyHUDController_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void PartyHUDController_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            // Same two-operand invoker shape as the equality stub above it.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        /// <summary>
        /// HUDManager closes the list; a new prefix is added by appending three matching stubs in
        /// the same order.
        /// </summary>
        [Preserve]
        public static void HUDManager_op_Implicit()
        {
            UnityEngine.Object target = null;
            _ = (bool)target;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HUDManager_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // true for two nulls.
            _ = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void HUDManager_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // false for two nulls, the negation of the HUDManager equality result.
            _ = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            // The final single-argument call ends the last stub, like every other stub in the
            // class.
            invoker.Invoke(null);
        }
    }
}
