/*
 * Holds parameterless static stubs, each marked [Preserve], whose bodies reference one of
 * UnityEngine.Object's three operators: the implicit bool conversion, == or !=. Each stub
 * references its operator twice. It first uses it in a plain C# expression on null locals. It then
 * builds a Unity Visual Scripting StaticFunctionInvoker whose type arguments match the operator's
 * operand and result types, and calls Invoke on it with and without the operands. The stubs share
 * no state and need no call order; they keep those operator methods and closed generic invoker
 * types referenced in the built code, whether or not the stubs run. The name prefix varies, but
 * every body works only with UnityEngine.Object.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using UnityEngine.Scripting;
    using UnityEngine;

    using System;

    public partial class AotStubs
    {
        /// <summary>
        /// [Preserve] keeps this stub through Unity's managed code stripping, so the operator call
        /// and the invoker type referenced in its body stay in the build even if no code calls the
        /// stub. The _op_Implicit suffix matches the CLR name of a user-defined implicit
        /// conversion.
        /// </summary>
        [Preserve]
        public static void RogueInitializeRandomizer_op_Implicit()
        {

            // The local is typed as UnityEngine.Object rather than object, and that static type is
            // what makes the next line bind to UnityEngine.Object's bool conversion; with object
            // the cast would become an unboxing conversion and no operator would be referenced.
            UnityEngine.Object disposable = null;
            // Although written as an explicit cast, this binds to UnityEngine.Object's implicit
            // conversion to bool, which yields false for a null reference and for an object that
            // has been destroyed; traced here, null gives false.
            var inlineTyped = (bool)disposable;
            // Type arguments mirror the operator's signature, one UnityEngine.Object operand and a
            // bool result. Naming the closed generic type here puts
            // StaticFunctionInvoker<UnityEngine.Object, bool> into the compiled body, so code
            // compiled ahead of time sees that exact instantiation.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Passes a null first argument followed by the single operand, so the Invoke member
            // taking an operand list is referenced for this closed invoker type.
            invoker.Invoke(null, disposable);
            // A second call supplies no operands at all, so whatever Invoke member accepts a lone
            // argument is referenced as well for the same closed type.
            invoker.Invoke(null);     
        }

        /// <summary>
        /// The _op_Equality suffix matches the CLR name of a user-defined == operator; the stub
        /// follows the conversion stub above but with two operands.
        /// </summary>
        [Preserve]
        public static void RogueInitializeRandomizer_op_Equality()
        {

            UnityEngine.Object disposable = null;
            // A second UnityEngine.Object local is needed because op_Equality is binary, and both
            // operands must have that static type for overload resolution to choose
            // UnityEngine.Object's operator instead of plain reference equality.
            UnityEngine.Object disposable1 = null;
            // UnityEngine.Object's == treats a destroyed object as equal to null, unlike reference
            // comparison; with both operands null, as here, the result traces to true.
            var inlineTyped = disposable == disposable1;
            // Two operand types then the bool result, matching (UnityEngine.Object,
            // UnityEngine.Object) -> bool; every equality and inequality stub in the class names
            // this same closed type.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Operands go in declaration order after the null first argument, the same order the
            // direct expression above uses.
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// The _op_Inequality suffix matches the CLR name of a user-defined != operator; the body
        /// differs from the equality stub only in that operator.
        /// </summary>
        [Preserve]
        public static void RogueInitializeRandomizer_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            // This is UnityEngine.Object's own != and gives the negation of its ==, so two null
            // operands trace to false.
            var inlineTyped = disposable != disposable1;
            // Same closed invoker type as in the equality stub just above; each binary stub names
            // it again rather than relying on another stub's reference.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// From here on the Implicit, Equality and Inequality bodies repeat those of the first
        /// three stubs; only the name prefix changes, and no body refers to a type matching its
        /// prefix.
        /// </summary>
        [Preserve]
        public static void RogueCharacter_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            // Even though inlineTyped is not read later, the C# compiler still emits the
            // op_Implicit call, because a user-defined operator is a method call it cannot assume
            // is free of side effects.
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueCharacter_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            // Were disposable a live object and disposable1 null, this would give false; were
            // disposable a destroyed object, UnityEngine.Object's check would report it equal to
            // null and give true.
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueCharacter_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueEvolve_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            // With a live object in disposable the conversion would give true, and after that
            // object is destroyed the same reference converts to false even though it is not a
            // null reference in C#.
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueEvolve_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueEvolve_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// A stub set for another prefix follows the same triple: a conversion stub with a two-type
        /// invoker, then equality and inequality stubs with a three-type invoker, each marked
        /// [Preserve].
        /// </summary>
        [Preserve]
        public static void RogueItemBase_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueItemBase_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueItemBase_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// Without [Preserve] a stub could be stripped in builds with managed code stripping
        /// enabled, and the operator and invoker references held in its body would go with it.
        /// </summary>
        [Preserve]
        public static void RogueLB_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueLB_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueLB_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// No stub takes parameters or returns a value, so stubs can be moved or reordered within
        /// the class without affecting one another.
        /// </summary>
        [Preserve]
        public static void RogueSkill_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueSkill_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueSkill_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// The operands are null values stored in locals, so the references each stub holds do not
        /// depend on any scene object or asset existing.
        /// </summary>
        [Preserve]
        public static void RogueWeapon_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueWeapon_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueWeapon_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// The RogueChoice-prefixed stubs start here; their bodies also name only
        /// UnityEngine.Object, so each references exactly the same operator and invoker type as its
        /// counterpart under any other prefix.
        /// </summary>
        [Preserve]
        public static void RogueChoiceCharController_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceCharController_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceCharController_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceEvolve_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            // Only UnityEngine.Object's conversion is referenced here: operator lookup uses the
            // local's static type, so a derived type declaring its own bool operator would not be
            // reached through this line.
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceEvolve_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceEvolve_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceLB_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceLB_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            // The direct expression references the operator method itself, while the invoker line
            // references the generic type built around the same (UnityEngine.Object,
            // UnityEngine.Object) -> bool shape; each stub keeps both.
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceLB_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceWeaponController_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceWeaponController_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void RogueChoiceWeaponController_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// Stubs from here on drop the Rogue prefix; the pattern and the types referenced are
        /// unchanged.
        /// </summary>
        [Preserve]
        public static void DropRateManager_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void DropRateManager_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            // Equality stubs under every prefix compile to the same call, so UnityEngine.Object's
            // op_Equality is referenced many times over, and any one kept stub is enough to keep
            // the operator referenced.
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void DropRateManager_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// All stubs are public and static, so they can be reached by a direct call or by
        /// reflection without an AotStubs instance.
        /// </summary>
        [Preserve]
        public static void ExperienceGem_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void ExperienceGem_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void ExperienceGem_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// Each prefix owns consecutive Implicit, Equality and Inequality stubs in that order,
        /// which keeps the set for each prefix easy to check at a glance.
        /// </summary>
        [Preserve]
        public static void HealthPotion_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void HealthPotion_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void HealthPotion_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void Pickup_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void Pickup_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void Pickup_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// The _op_Implicit stubs name a two-argument invoker and the equality and inequality stubs
        /// a three-argument one, so across the class exactly two closed StaticFunctionInvoker types
        /// are referenced.
        /// </summary>
        [Preserve]
        public static void BasicFollowing_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void BasicFollowing_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void BasicFollowing_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// Changing an invoker's type arguments, for example to a derived component type, would
        /// reference a different closed generic type and leave the UnityEngine.Object instantiation
        /// named only by the remaining stubs.
        /// </summary>
        [Preserve]
        public static void CappedLevelUpManager_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void CappedLevelUpManager_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void CappedLevelUpManager_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// The bool conversion and == on a null UnityEngine.Object do not throw, because Unity's
        /// operators handle null operands, which is why the direct expressions can be evaluated on
        /// these null locals.
        /// </summary>
        [Preserve]
        public static void CharacterScriptableObject_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void CharacterScriptableObject_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void CharacterScriptableObject_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// Every stub constructs its own invoker and lets it go when the method ends; none stores
        /// it in a field, so the stubs keep no state between calls.
        /// </summary>
        [Preserve]
        public static void DamageMitigationModifier_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void DamageMitigationModifier_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        [Preserve]
        public static void DamageMitigationModifier_op_Inequality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            var inlineTyped = disposable != disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// The DashBurstBehaviour stubs close the class: a conversion stub followed by an equality
        /// stub.
        /// </summary>
        [Preserve]
        public static void DashBurstBehaviour_op_Implicit()
        {

            UnityEngine.Object disposable = null;
            var inlineTyped = (bool)disposable;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable);
            invoker.Invoke(null);     
        }

        /// <summary>
        /// Last stub in the class; its body matches every other equality stub, referencing
        /// UnityEngine.Object's == and StaticFunctionInvoker&lt;UnityEngine.Object,
        /// UnityEngine.Object, bool&gt;.
        /// </summary>
        [Preserve]
        public static void DashBurstBehaviour_op_Equality()
        {

            UnityEngine.Object disposable = null;
            UnityEngine.Object disposable1 = null;
            // For a destroyed object compared with null this gives true, for two distinct live
            // objects false, and for two nulls, as here, true.
            var inlineTyped = disposable == disposable1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, disposable, disposable1);
            invoker.Invoke(null);     
        }
    }
}
