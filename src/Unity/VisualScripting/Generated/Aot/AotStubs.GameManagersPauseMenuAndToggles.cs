/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators, and the Visual
 * Scripting StaticFunctionInvoker types that wrap them, present in ahead-of-time builds, where
 * generic instantiations and members reached only through reflection can otherwise be missing.
 * Each static stub carries Unity's Preserve attribute so managed code stripping leaves it in. A
 * stub writes out one operator on one or two default UnityEngine.Object values, builds a
 * StaticFunctionInvoker closed over that operator's parameter and return types, and calls its
 * Invoke overloads. The stubs take no arguments, share no state and need no call order. Whatever
 * prefix a stub's name carries, its locals are typed UnityEngine.Object, so every operator
 * referenced is UnityEngine.Object's own.
 */
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Unity's Preserve attribute stops managed code stripping from removing this method even
        /// though no shown code calls it. Without it the stripper could drop the stub, and with it
        /// the references that keep the operator and the closed invoker type in the build.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void AnimatedImage_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object AnimatedImage_null = default(UnityEngine.Object);
            // A second value is needed because inequality is binary. Both locals come from
            // default(UnityEngine.Object), which is null for a reference type, so the two operands
            // are the same null.
            UnityEngine.Object AnimatedImage_null2 = default(UnityEngine.Object);
            // Both operands are statically typed UnityEngine.Object, so this binds to
            // UnityEngine.Object's overloaded != rather than plain reference comparison. With two
            // nulls it evaluates to false.
            bool bool_AnimatedImage_op_Inequality_AnimatedImage__AnimatedImage_ = AnimatedImage_null != AnimatedImage_null2;
            // The type arguments follow the operator's signature with the parameters first and the
            // result last: UnityEngine.Object, UnityEngine.Object, bool. default(MethodInfo) is
            // null, so no real method is bound. What this line contributes to the build is that
            // this closed generic type is named in code.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_AnimatedImage_op_Inequality_AnimatedImage__AnimatedImage_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The target is null because the wrapped operator is static and has no instance. The
            // two value arguments bind this call to the Invoke overload that takes a target plus
            // two values.
            soi_bool_AnimatedImage_op_Inequality_AnimatedImage__AnimatedImage_.Invoke(null, AnimatedImage_null, AnimatedImage_null2);
            // A call with only the target binds to a different Invoke overload, so that overload
            // is also referenced for this closed type.
            soi_bool_AnimatedImage_op_Inequality_AnimatedImage__AnimatedImage_.Invoke(null);
        }

        /// <summary>
        /// This is the first bool-conversion stub. It needs one operand instead of two, so its
        /// invoker has two type arguments rather than three.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomToggle_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomToggle_null = default(UnityEngine.Object);
            // The (bool) cast runs UnityEngine.Object's implicit bool operator, which reports
            // whether the object exists. For the null value here the result is false.
            bool bool_CustomToggle_op_Implicit_CustomToggle__CustomToggle_ = (bool)CustomToggle_null;
            // StaticFunctionInvoker<UnityEngine.Object, bool> matches the conversion's shape: one
            // UnityEngine.Object in and a bool out. A one-parameter operator wrapped in the
            // three-argument invoker would not match this signature.
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_CustomToggle_op_Implicit_CustomToggle__CustomToggle_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // With one value after the null target, this binds to the Invoke overload that takes a
            // target and a single argument.
            soi_bool_CustomToggle_op_Implicit_CustomToggle__CustomToggle_.Invoke(null, CustomToggle_null);
            soi_bool_CustomToggle_op_Implicit_CustomToggle__CustomToggle_.Invoke(null);
        }

        /// <summary>
        /// The equality stub uses the same three-type invoker as the inequality stubs, because ==
        /// and != share the signature (UnityEngine.Object, UnityEngine.Object) -&gt; bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomToggle_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomToggle_null = default(UnityEngine.Object);
            UnityEngine.Object CustomToggle_null2 = default(UnityEngine.Object);
            // Unity's == treats two nulls as equal, so this yields true. It is the exact negation
            // of the != stub that follows.
            bool bool_CustomToggle_op_Equality_CustomToggle__CustomToggle_ = CustomToggle_null == CustomToggle_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CustomToggle_op_Equality_CustomToggle__CustomToggle_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // Argument order matches the type arguments: the target first, then the left and right
            // operands.
            soi_bool_CustomToggle_op_Equality_CustomToggle__CustomToggle_.Invoke(null, CustomToggle_null, CustomToggle_null2);
            soi_bool_CustomToggle_op_Equality_CustomToggle__CustomToggle_.Invoke(null);
        }

        /// <summary>
        /// Preserve keeps this stub through stripping. If it were removed, the != reference and the
        /// Invoke calls below would go with it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomToggle_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomToggle_null = default(UnityEngine.Object);
            UnityEngine.Object CustomToggle_null2 = default(UnityEngine.Object);
            // The left and right operands are interchangeable here, since both are the same null,
            // so swapping them would not change the value or the referenced operator.
            bool bool_CustomToggle_op_Inequality_CustomToggle__CustomToggle_ = CustomToggle_null != CustomToggle_null2;
            // Only the type arguments matter to the generic instantiation. The local's long name
            // has no effect on what the build keeps.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CustomToggle_op_Inequality_CustomToggle__CustomToggle_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_CustomToggle_op_Inequality_CustomToggle__CustomToggle_.Invoke(null, CustomToggle_null, CustomToggle_null2);
            soi_bool_CustomToggle_op_Inequality_CustomToggle__CustomToggle_.Invoke(null);
        }

        /// <summary>
        /// Another bool-conversion stub. Its structure is identical to the earlier ones, and the
        /// prefix in its name does not change the type used, which is still UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Deselect_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object Deselect_null = default(UnityEngine.Object);
            // The implicit conversion to bool is invoked through an explicit cast. For
            // default(UnityEngine.Object) it gives false, the same result as a destroyed object
            // would give.
            bool bool_Deselect_op_Implicit_Deselect__Deselect_ = (bool)Deselect_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_Deselect_op_Implicit_Deselect__Deselect_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The single-argument Invoke overload is the one that matches a one-parameter static
            // operator.
            soi_bool_Deselect_op_Implicit_Deselect__Deselect_.Invoke(null, Deselect_null);
            soi_bool_Deselect_op_Implicit_Deselect__Deselect_.Invoke(null);
        }

        /// <summary>
        /// Equality stub. To add one for another type, copy this shape: keep Preserve, keep the
        /// operator expression, and keep the invoker type arguments in step with the operator's
        /// signature.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Deselect_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object Deselect_null = default(UnityEngine.Object);
            UnityEngine.Object Deselect_null2 = default(UnityEngine.Object);
            // The operands are typed UnityEngine.Object rather than a class of the prefix's name.
            // A derived class that declares no operators of its own would resolve to this same
            // operator anyway, because C# picks operators from the operands' static types.
            bool bool_Deselect_op_Equality_Deselect__Deselect_ = Deselect_null == Deselect_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_Deselect_op_Equality_Deselect__Deselect_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // Two values follow the null target, matching the two-parameter operator. Passing one
            // would bind to a different overload.
            soi_bool_Deselect_op_Equality_Deselect__Deselect_.Invoke(null, Deselect_null, Deselect_null2);
            soi_bool_Deselect_op_Equality_Deselect__Deselect_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. It shares no state with the equality stub above and can run or be
        /// removed independently.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Deselect_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object Deselect_null = default(UnityEngine.Object);
            UnityEngine.Object Deselect_null2 = default(UnityEngine.Object);
            // Unity's != is defined as the negation of its ==, so for these two nulls it returns
            // false.
            bool bool_Deselect_op_Inequality_Deselect__Deselect_ = Deselect_null != Deselect_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_Deselect_op_Inequality_Deselect__Deselect_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This call binds to the three-parameter Invoke overload: the target plus two operand
            // values.
            soi_bool_Deselect_op_Inequality_Deselect__Deselect_.Invoke(null, Deselect_null, Deselect_null2);
            soi_bool_Deselect_op_Inequality_Deselect__Deselect_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub. Preserve is required here for the same reason as on every other
        /// stub: nothing in the shown code calls the method.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameOverScreen_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object GameOverScreen_null = default(UnityEngine.Object);
            // The result is false because the operand is null. A live, non-destroyed object would
            // give true.
            bool bool_GameOverScreen_op_Implicit_GameOverScreen__GameOverScreen_ = (bool)GameOverScreen_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_GameOverScreen_op_Implicit_GameOverScreen__GameOverScreen_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // Null is passed as the target because a static operator has no receiver, and the
            // operand is the only value.
            soi_bool_GameOverScreen_op_Implicit_GameOverScreen__GameOverScreen_.Invoke(null, GameOverScreen_null);
            // Calling Invoke with only the target references the target-only overload, so both
            // arities exist for StaticFunctionInvoker<UnityEngine.Object, bool>.
            soi_bool_GameOverScreen_op_Implicit_GameOverScreen__GameOverScreen_.Invoke(null);
        }

        /// <summary>
        /// Equality stub, using the same UnityEngine.Object operator as every other equality stub
        /// despite the different name prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameOverScreen_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object GameOverScreen_null = default(UnityEngine.Object);
            UnityEngine.Object GameOverScreen_null2 = default(UnityEngine.Object);
            // Null compared with null gives true under Unity's ==, since both sides count as
            // missing objects.
            bool bool_GameOverScreen_op_Equality_GameOverScreen__GameOverScreen_ = GameOverScreen_null == GameOverScreen_null2;
            // Repeating the same closed type in several stubs is harmless. Each is still the
            // single instantiation StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object,
            // bool>.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_GameOverScreen_op_Equality_GameOverScreen__GameOverScreen_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_GameOverScreen_op_Equality_GameOverScreen__GameOverScreen_.Invoke(null, GameOverScreen_null, GameOverScreen_null2);
            soi_bool_GameOverScreen_op_Equality_GameOverScreen__GameOverScreen_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. Its body differs from the equality stub only in the operator token.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameOverScreen_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object GameOverScreen_null = default(UnityEngine.Object);
            UnityEngine.Object GameOverScreen_null2 = default(UnityEngine.Object);
            // With both operands null the result is false. Swapping this for == would lose the
            // reference to op_Inequality.
            bool bool_GameOverScreen_op_Inequality_GameOverScreen__GameOverScreen_ = GameOverScreen_null != GameOverScreen_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_GameOverScreen_op_Inequality_GameOverScreen__GameOverScreen_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The arguments follow the invoker's type parameters in order: the left operand, then
            // the right.
            soi_bool_GameOverScreen_op_Inequality_GameOverScreen__GameOverScreen_.Invoke(null, GameOverScreen_null, GameOverScreen_null2);
            soi_bool_GameOverScreen_op_Inequality_GameOverScreen__GameOverScreen_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub, following the same one-operand pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MultipleSelectionToggle_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object MultipleSelectionToggle_null = default(UnityEngine.Object);
            // Unity's bool conversion checks existence rather than just a non-null reference, so
            // destroyed objects also give false. Here the operand is plainly null.
            bool bool_MultipleSelectionToggle_op_Implicit_MultipleSelectionToggle__MultipleSelectionToggle_ = (bool)MultipleSelectionToggle_null;
            // The two type arguments are the operand type followed by the result type.
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_MultipleSelectionToggle_op_Implicit_MultipleSelectionToggle__MultipleSelectionToggle_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_MultipleSelectionToggle_op_Implicit_MultipleSelectionToggle__MultipleSelectionToggle_.Invoke(null, MultipleSelectionToggle_null);
            soi_bool_MultipleSelectionToggle_op_Implicit_MultipleSelectionToggle__MultipleSelectionToggle_.Invoke(null);
        }

        /// <summary>
        /// Equality stub. If the operator's signature ever changed, for example to take a derived
        /// type, the invoker's type arguments would have to change to match.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MultipleSelectionToggle_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object MultipleSelectionToggle_null = default(UnityEngine.Object);
            UnityEngine.Object MultipleSelectionToggle_null2 = default(UnityEngine.Object);
            // With both defaults null, this evaluates to true.
            bool bool_MultipleSelectionToggle_op_Equality_MultipleSelectionToggle__MultipleSelectionToggle_ = MultipleSelectionToggle_null == MultipleSelectionToggle_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_MultipleSelectionToggle_op_Equality_MultipleSelectionToggle__MultipleSelectionToggle_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The null first argument stands for the missing instance of a static call, and the
            // two locals become the operator's parameters.
            soi_bool_MultipleSelectionToggle_op_Equality_MultipleSelectionToggle__MultipleSelectionToggle_.Invoke(null, MultipleSelectionToggle_null, MultipleSelectionToggle_null2);
            soi_bool_MultipleSelectionToggle_op_Equality_MultipleSelectionToggle__MultipleSelectionToggle_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, kept through stripping by Preserve.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MultipleSelectionToggle_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object MultipleSelectionToggle_null = default(UnityEngine.Object);
            UnityEngine.Object MultipleSelectionToggle_null2 = default(UnityEngine.Object);
            // This gives false for two nulls. It is the opposite of the equality stub just above,
            // over the same operands.
            bool bool_MultipleSelectionToggle_op_Inequality_MultipleSelectionToggle__MultipleSelectionToggle_ = MultipleSelectionToggle_null != MultipleSelectionToggle_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_MultipleSelectionToggle_op_Inequality_MultipleSelectionToggle__MultipleSelectionToggle_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the target-plus-two-arguments Invoke overload.
            soi_bool_MultipleSelectionToggle_op_Inequality_MultipleSelectionToggle__MultipleSelectionToggle_.Invoke(null, MultipleSelectionToggle_null, MultipleSelectionToggle_null2);
            // The bare-target Invoke references another overload of the same closed type, so both
            // forms are present.
            soi_bool_MultipleSelectionToggle_op_Inequality_MultipleSelectionToggle__MultipleSelectionToggle_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub, independent of every other stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseMenu_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseMenu_null = default(UnityEngine.Object);
            // Null converts to false. Any code that tests these objects for existence relies on
            // this conversion.
            bool bool_PauseMenu_op_Implicit_PauseMenu__PauseMenu_ = (bool)PauseMenu_null;
            // This invoker type matches the one-parameter conversion. It could not be reused for
            // == or !=, which take two operands.
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_PauseMenu_op_Implicit_PauseMenu__PauseMenu_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_PauseMenu_op_Implicit_PauseMenu__PauseMenu_.Invoke(null, PauseMenu_null);
            soi_bool_PauseMenu_op_Implicit_PauseMenu__PauseMenu_.Invoke(null);
        }

        /// <summary>
        /// Equality stub over two default UnityEngine.Object values.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseMenu_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseMenu_null = default(UnityEngine.Object);
            UnityEngine.Object PauseMenu_null2 = default(UnityEngine.Object);
            // This evaluates to true, because Unity's == considers two nulls equal.
            bool bool_PauseMenu_op_Equality_PauseMenu__PauseMenu_ = PauseMenu_null == PauseMenu_null2;
            // As elsewhere, the MethodInfo is null, so the instance binds no real operator. The
            // build keeps it because the closed generic type appears here.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_PauseMenu_op_Equality_PauseMenu__PauseMenu_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_PauseMenu_op_Equality_PauseMenu__PauseMenu_.Invoke(null, PauseMenu_null, PauseMenu_null2);
            soi_bool_PauseMenu_op_Equality_PauseMenu__PauseMenu_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. Its three statements of invoker use mirror the equality stub exactly.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseMenu_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseMenu_null = default(UnityEngine.Object);
            UnityEngine.Object PauseMenu_null2 = default(UnityEngine.Object);
            // With two nulls this is false.
            bool bool_PauseMenu_op_Inequality_PauseMenu__PauseMenu_ = PauseMenu_null != PauseMenu_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_PauseMenu_op_Inequality_PauseMenu__PauseMenu_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The two-value Invoke overload is used here because op_Inequality has two parameters.
            soi_bool_PauseMenu_op_Inequality_PauseMenu__PauseMenu_.Invoke(null, PauseMenu_null, PauseMenu_null2);
            soi_bool_PauseMenu_op_Inequality_PauseMenu__PauseMenu_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub. Names ending in Controller change nothing: the local is still
        /// UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseMenuController_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseMenuController_null = default(UnityEngine.Object);
            // This yields false for the default value, because no object exists.
            bool bool_PauseMenuController_op_Implicit_PauseMenuController__PauseMenuController_ = (bool)PauseMenuController_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_PauseMenuController_op_Implicit_PauseMenuController__PauseMenuController_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // One operand value is passed after the null target.
            soi_bool_PauseMenuController_op_Implicit_PauseMenuController__PauseMenuController_.Invoke(null, PauseMenuController_null);
            soi_bool_PauseMenuController_op_Implicit_PauseMenuController__PauseMenuController_.Invoke(null);
        }

        /// <summary>
        /// Equality stub, keeping Unity's == reachable alongside its invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseMenuController_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseMenuController_null = default(UnityEngine.Object);
            UnityEngine.Object PauseMenuController_null2 = default(UnityEngine.Object);
            // Two nulls compare equal, so the result is true.
            bool bool_PauseMenuController_op_Equality_PauseMenuController__PauseMenuController_ = PauseMenuController_null == PauseMenuController_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_PauseMenuController_op_Equality_PauseMenuController__PauseMenuController_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This call passes two operand values, matching the three-type StaticFunctionInvoker.
            soi_bool_PauseMenuController_op_Equality_PauseMenuController__PauseMenuController_.Invoke(null, PauseMenuController_null, PauseMenuController_null2);
            soi_bool_PauseMenuController_op_Equality_PauseMenuController__PauseMenuController_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, marked Preserve so stripping keeps it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseMenuController_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseMenuController_null = default(UnityEngine.Object);
            UnityEngine.Object PauseMenuController_null2 = default(UnityEngine.Object);
            // The result is false. If either operand referred to a live object and the other were
            // null, it would be true.
            bool bool_PauseMenuController_op_Inequality_PauseMenuController__PauseMenuController_ = PauseMenuController_null != PauseMenuController_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_PauseMenuController_op_Inequality_PauseMenuController__PauseMenuController_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The target is null because the operator is static, and the two operands follow.
            soi_bool_PauseMenuController_op_Inequality_PauseMenuController__PauseMenuController_.Invoke(null, PauseMenuController_null, PauseMenuController_null2);
            soi_bool_PauseMenuController_op_Inequality_PauseMenuController__PauseMenuController_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub. Like the others it has no parameters, so it can be added or
        /// removed without touching any caller.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseSkillGroup_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseSkillGroup_null = default(UnityEngine.Object);
            // The cast of null gives false.
            bool bool_PauseSkillGroup_op_Implicit_PauseSkillGroup__PauseSkillGroup_ = (bool)PauseSkillGroup_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_PauseSkillGroup_op_Implicit_PauseSkillGroup__PauseSkillGroup_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the Invoke overload with a target and one value.
            soi_bool_PauseSkillGroup_op_Implicit_PauseSkillGroup__PauseSkillGroup_.Invoke(null, PauseSkillGroup_null);
            // The target-only Invoke completes the pair of overloads referenced for this closed
            // type.
            soi_bool_PauseSkillGroup_op_Implicit_PauseSkillGroup__PauseSkillGroup_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseSkillGroup_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseSkillGroup_null = default(UnityEngine.Object);
            UnityEngine.Object PauseSkillGroup_null2 = default(UnityEngine.Object);
            // Both sides are null, and Unity's == returns true.
            bool bool_PauseSkillGroup_op_Equality_PauseSkillGroup__PauseSkillGroup_ = PauseSkillGroup_null == PauseSkillGroup_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_PauseSkillGroup_op_Equality_PauseSkillGroup__PauseSkillGroup_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The operand values are passed in the same order as the type arguments
            // UnityEngine.Object, UnityEngine.Object.
            soi_bool_PauseSkillGroup_op_Equality_PauseSkillGroup__PauseSkillGroup_.Invoke(null, PauseSkillGroup_null, PauseSkillGroup_null2);
            soi_bool_PauseSkillGroup_op_Equality_PauseSkillGroup__PauseSkillGroup_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PauseSkillGroup_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object PauseSkillGroup_null = default(UnityEngine.Object);
            UnityEngine.Object PauseSkillGroup_null2 = default(UnityEngine.Object);
            // For the same two null operands this gives false, the logical opposite of the
            // equality result.
            bool bool_PauseSkillGroup_op_Inequality_PauseSkillGroup__PauseSkillGroup_ = PauseSkillGroup_null != PauseSkillGroup_null2;
            // The last type argument, bool, is the operator's return type, so the result type must
            // come last when building a new invoker.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_PauseSkillGroup_op_Inequality_PauseSkillGroup__PauseSkillGroup_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_PauseSkillGroup_op_Inequality_PauseSkillGroup__PauseSkillGroup_.Invoke(null, PauseSkillGroup_null, PauseSkillGroup_null2);
            soi_bool_PauseSkillGroup_op_Inequality_PauseSkillGroup__PauseSkillGroup_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpawnerMenu_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object SpawnerMenu_null = default(UnityEngine.Object);
            // Because the operand is null, the implicit bool operator returns false.
            bool bool_SpawnerMenu_op_Implicit_SpawnerMenu__SpawnerMenu_ = (bool)SpawnerMenu_null;
            // This is the closed two-type invoker for a one-parameter static function returning
            // bool.
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_SpawnerMenu_op_Implicit_SpawnerMenu__SpawnerMenu_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_SpawnerMenu_op_Implicit_SpawnerMenu__SpawnerMenu_.Invoke(null, SpawnerMenu_null);
            soi_bool_SpawnerMenu_op_Implicit_SpawnerMenu__SpawnerMenu_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpawnerMenu_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object SpawnerMenu_null = default(UnityEngine.Object);
            UnityEngine.Object SpawnerMenu_null2 = default(UnityEngine.Object);
            // This evaluates to true for two defaults.
            bool bool_SpawnerMenu_op_Equality_SpawnerMenu__SpawnerMenu_ = SpawnerMenu_null == SpawnerMenu_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_SpawnerMenu_op_Equality_SpawnerMenu__SpawnerMenu_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The null target and two operands select the two-argument Invoke overload.
            soi_bool_SpawnerMenu_op_Equality_SpawnerMenu__SpawnerMenu_.Invoke(null, SpawnerMenu_null, SpawnerMenu_null2);
            soi_bool_SpawnerMenu_op_Equality_SpawnerMenu__SpawnerMenu_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpawnerMenu_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object SpawnerMenu_null = default(UnityEngine.Object);
            UnityEngine.Object SpawnerMenu_null2 = default(UnityEngine.Object);
            // With two nulls the result is false.
            bool bool_SpawnerMenu_op_Inequality_SpawnerMenu__SpawnerMenu_ = SpawnerMenu_null != SpawnerMenu_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_SpawnerMenu_op_Inequality_SpawnerMenu__SpawnerMenu_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The call's argument count must match the operator's parameter count for this
            // overload to bind.
            soi_bool_SpawnerMenu_op_Inequality_SpawnerMenu__SpawnerMenu_.Invoke(null, SpawnerMenu_null, SpawnerMenu_null2);
            soi_bool_SpawnerMenu_op_Inequality_SpawnerMenu__SpawnerMenu_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub, with a name prefix that is unrelated to the UnityEngine.Object
        /// type it actually uses.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Switching_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object Switching_null = default(UnityEngine.Object);
            // The conversion returns false for a missing object, and default gives exactly that.
            bool bool_Switching_op_Implicit_Switching__Switching_ = (bool)Switching_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_Switching_op_Implicit_Switching__Switching_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // A single operand is passed after the null target.
            soi_bool_Switching_op_Implicit_Switching__Switching_.Invoke(null, Switching_null);
            soi_bool_Switching_op_Implicit_Switching__Switching_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Switching_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object Switching_null = default(UnityEngine.Object);
            UnityEngine.Object Switching_null2 = default(UnityEngine.Object);
            // Unity's == on two nulls gives true.
            bool bool_Switching_op_Equality_Switching__Switching_ = Switching_null == Switching_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_Switching_op_Equality_Switching__Switching_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The target is null and the operands are the two default locals.
            soi_bool_Switching_op_Equality_Switching__Switching_.Invoke(null, Switching_null, Switching_null2);
            soi_bool_Switching_op_Equality_Switching__Switching_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Switching_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object Switching_null = default(UnityEngine.Object);
            UnityEngine.Object Switching_null2 = default(UnityEngine.Object);
            // The != operator here yields false.
            bool bool_Switching_op_Inequality_Switching__Switching_ = Switching_null != Switching_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_Switching_op_Inequality_Switching__Switching_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the Invoke overload with a target plus two values.
            soi_bool_Switching_op_Inequality_Switching__Switching_.Invoke(null, Switching_null, Switching_null2);
            soi_bool_Switching_op_Inequality_Switching__Switching_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectableButton_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object SelectableButton_null = default(UnityEngine.Object);
            // With a null operand, the bool operator gives false.
            bool bool_SelectableButton_op_Implicit_SelectableButton__SelectableButton_ = (bool)SelectableButton_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_SelectableButton_op_Implicit_SelectableButton__SelectableButton_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the one-argument Invoke overload.
            soi_bool_SelectableButton_op_Implicit_SelectableButton__SelectableButton_.Invoke(null, SelectableButton_null);
            soi_bool_SelectableButton_op_Implicit_SelectableButton__SelectableButton_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectableButton_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object SelectableButton_null = default(UnityEngine.Object);
            UnityEngine.Object SelectableButton_null2 = default(UnityEngine.Object);
            // Two nulls give true.
            bool bool_SelectableButton_op_Equality_SelectableButton__SelectableButton_ = SelectableButton_null == SelectableButton_null2;
            // This is the same closed invoker type as in the other equality and inequality stubs,
            // because the signature is identical.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_SelectableButton_op_Equality_SelectableButton__SelectableButton_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            soi_bool_SelectableButton_op_Equality_SelectableButton__SelectableButton_.Invoke(null, SelectableButton_null, SelectableButton_null2);
            soi_bool_SelectableButton_op_Equality_SelectableButton__SelectableButton_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectableButton_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object SelectableButton_null = default(UnityEngine.Object);
            UnityEngine.Object SelectableButton_null2 = default(UnityEngine.Object);
            // This gives false, the negation of the == stub above.
            bool bool_SelectableButton_op_Inequality_SelectableButton__SelectableButton_ = SelectableButton_null != SelectableButton_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_SelectableButton_op_Inequality_SelectableButton__SelectableButton_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // Two operands are passed after the null target.
            soi_bool_SelectableButton_op_Inequality_SelectableButton__SelectableButton_.Invoke(null, SelectableButton_null, SelectableButton_null2);
            soi_bool_SelectableButton_op_Inequality_SelectableButton__SelectableButton_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectToggle_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object SelectToggle_null = default(UnityEngine.Object);
            // The default operand converts to false.
            bool bool_SelectToggle_op_Implicit_SelectToggle__SelectToggle_ = (bool)SelectToggle_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_SelectToggle_op_Implicit_SelectToggle__SelectToggle_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // Null is passed as the target for the static conversion, and the operand is the only
            // value.
            soi_bool_SelectToggle_op_Implicit_SelectToggle__SelectToggle_.Invoke(null, SelectToggle_null);
            soi_bool_SelectToggle_op_Implicit_SelectToggle__SelectToggle_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectToggle_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object SelectToggle_null = default(UnityEngine.Object);
            UnityEngine.Object SelectToggle_null2 = default(UnityEngine.Object);
            // This gives true because both operands are null.
            bool bool_SelectToggle_op_Equality_SelectToggle__SelectToggle_ = SelectToggle_null == SelectToggle_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_SelectToggle_op_Equality_SelectToggle__SelectToggle_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the Invoke overload that takes two values.
            soi_bool_SelectToggle_op_Equality_SelectToggle__SelectToggle_.Invoke(null, SelectToggle_null, SelectToggle_null2);
            soi_bool_SelectToggle_op_Equality_SelectToggle__SelectToggle_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectToggle_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object SelectToggle_null = default(UnityEngine.Object);
            UnityEngine.Object SelectToggle_null2 = default(UnityEngine.Object);
            // Two nulls give false.
            bool bool_SelectToggle_op_Inequality_SelectToggle__SelectToggle_ = SelectToggle_null != SelectToggle_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_SelectToggle_op_Inequality_SelectToggle__SelectToggle_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The two-value Invoke is called with a null target.
            soi_bool_SelectToggle_op_Inequality_SelectToggle__SelectToggle_.Invoke(null, SelectToggle_null, SelectToggle_null2);
            soi_bool_SelectToggle_op_Inequality_SelectToggle__SelectToggle_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManager_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManager_null = default(UnityEngine.Object);
            // The operand is null, so the bool operator returns false.
            bool bool_CombatManager_op_Implicit_CombatManager__CombatManager_ = (bool)CombatManager_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_CombatManager_op_Implicit_CombatManager__CombatManager_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // One value follows the target, selecting the one-argument overload.
            soi_bool_CombatManager_op_Implicit_CombatManager__CombatManager_.Invoke(null, CombatManager_null);
            soi_bool_CombatManager_op_Implicit_CombatManager__CombatManager_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManager_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManager_null = default(UnityEngine.Object);
            UnityEngine.Object CombatManager_null2 = default(UnityEngine.Object);
            // This evaluates to true.
            bool bool_CombatManager_op_Equality_CombatManager__CombatManager_ = CombatManager_null == CombatManager_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CombatManager_op_Equality_CombatManager__CombatManager_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The two operands passed match the invoker's two parameter types.
            soi_bool_CombatManager_op_Equality_CombatManager__CombatManager_.Invoke(null, CombatManager_null, CombatManager_null2);
            soi_bool_CombatManager_op_Equality_CombatManager__CombatManager_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManager_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManager_null = default(UnityEngine.Object);
            UnityEngine.Object CombatManager_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_CombatManager_op_Inequality_CombatManager__CombatManager_ = CombatManager_null != CombatManager_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CombatManager_op_Inequality_CombatManager__CombatManager_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The target is null for a static operator, followed by the left and right operands.
            soi_bool_CombatManager_op_Inequality_CombatManager__CombatManager_.Invoke(null, CombatManager_null, CombatManager_null2);
            soi_bool_CombatManager_op_Inequality_CombatManager__CombatManager_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManagerController_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManagerController_null = default(UnityEngine.Object);
            // This converts a null UnityEngine.Object to false.
            bool bool_CombatManagerController_op_Implicit_CombatManagerController__CombatManagerController_ = (bool)CombatManagerController_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_CombatManagerController_op_Implicit_CombatManagerController__CombatManagerController_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the one-argument Invoke overload.
            soi_bool_CombatManagerController_op_Implicit_CombatManagerController__CombatManagerController_.Invoke(null, CombatManagerController_null);
            soi_bool_CombatManagerController_op_Implicit_CombatManagerController__CombatManagerController_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManagerController_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManagerController_null = default(UnityEngine.Object);
            UnityEngine.Object CombatManagerController_null2 = default(UnityEngine.Object);
            // Two nulls compare equal, giving true.
            bool bool_CombatManagerController_op_Equality_CombatManagerController__CombatManagerController_ = CombatManagerController_null == CombatManagerController_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CombatManagerController_op_Equality_CombatManagerController__CombatManagerController_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The arguments follow in parameter order after the null target.
            soi_bool_CombatManagerController_op_Equality_CombatManagerController__CombatManagerController_.Invoke(null, CombatManagerController_null, CombatManagerController_null2);
            soi_bool_CombatManagerController_op_Equality_CombatManagerController__CombatManagerController_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManagerController_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManagerController_null = default(UnityEngine.Object);
            UnityEngine.Object CombatManagerController_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_CombatManagerController_op_Inequality_CombatManagerController__CombatManagerController_ = CombatManagerController_null != CombatManagerController_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CombatManagerController_op_Inequality_CombatManagerController__CombatManagerController_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the target-plus-two-values Invoke overload.
            soi_bool_CombatManagerController_op_Inequality_CombatManagerController__CombatManagerController_.Invoke(null, CombatManagerController_null, CombatManagerController_null2);
            soi_bool_CombatManagerController_op_Inequality_CombatManagerController__CombatManagerController_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub. The Example in its name does not change its type or its behaviour.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManagerControllerExample_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManagerControllerExample_null = default(UnityEngine.Object);
            // The result is false for the null operand.
            bool bool_CombatManagerControllerExample_op_Implicit_CombatManagerControllerExample__CombatManagerControllerExample_ = (bool)CombatManagerControllerExample_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_CombatManagerControllerExample_op_Implicit_CombatManagerControllerExample__CombatManagerControllerExample_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // One operand is passed after the null target.
            soi_bool_CombatManagerControllerExample_op_Implicit_CombatManagerControllerExample__CombatManagerControllerExample_.Invoke(null, CombatManagerControllerExample_null);
            soi_bool_CombatManagerControllerExample_op_Implicit_CombatManagerControllerExample__CombatManagerControllerExample_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManagerControllerExample_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManagerControllerExample_null = default(UnityEngine.Object);
            UnityEngine.Object CombatManagerControllerExample_null2 = default(UnityEngine.Object);
            // This evaluates to true.
            bool bool_CombatManagerControllerExample_op_Equality_CombatManagerControllerExample__CombatManagerControllerExample_ = CombatManagerControllerExample_null == CombatManagerControllerExample_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CombatManagerControllerExample_op_Equality_CombatManagerControllerExample__CombatManagerControllerExample_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The two operands are passed to the three-type invoker.
            soi_bool_CombatManagerControllerExample_op_Equality_CombatManagerControllerExample__CombatManagerControllerExample_.Invoke(null, CombatManagerControllerExample_null, CombatManagerControllerExample_null2);
            soi_bool_CombatManagerControllerExample_op_Equality_CombatManagerControllerExample__CombatManagerControllerExample_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatManagerControllerExample_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object CombatManagerControllerExample_null = default(UnityEngine.Object);
            UnityEngine.Object CombatManagerControllerExample_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_CombatManagerControllerExample_op_Inequality_CombatManagerControllerExample__CombatManagerControllerExample_ = CombatManagerControllerExample_null != CombatManagerControllerExample_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CombatManagerControllerExample_op_Inequality_CombatManagerControllerExample__CombatManagerControllerExample_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The target is null, followed by both operands.
            soi_bool_CombatManagerControllerExample_op_Inequality_CombatManagerControllerExample__CombatManagerControllerExample_.Invoke(null, CombatManagerControllerExample_null, CombatManagerControllerExample_null2);
            soi_bool_CombatManagerControllerExample_op_Inequality_CombatManagerControllerExample__CombatManagerControllerExample_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomDefeat_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomDefeat_null = default(UnityEngine.Object);
            // The default value converts to false.
            bool bool_CustomDefeat_op_Implicit_CustomDefeat__CustomDefeat_ = (bool)CustomDefeat_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_CustomDefeat_op_Implicit_CustomDefeat__CustomDefeat_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the one-argument Invoke overload.
            soi_bool_CustomDefeat_op_Implicit_CustomDefeat__CustomDefeat_.Invoke(null, CustomDefeat_null);
            soi_bool_CustomDefeat_op_Implicit_CustomDefeat__CustomDefeat_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomDefeat_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomDefeat_null = default(UnityEngine.Object);
            UnityEngine.Object CustomDefeat_null2 = default(UnityEngine.Object);
            // Two nulls give true.
            bool bool_CustomDefeat_op_Equality_CustomDefeat__CustomDefeat_ = CustomDefeat_null == CustomDefeat_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CustomDefeat_op_Equality_CustomDefeat__CustomDefeat_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The two operand values follow the null target.
            soi_bool_CustomDefeat_op_Equality_CustomDefeat__CustomDefeat_.Invoke(null, CustomDefeat_null, CustomDefeat_null2);
            soi_bool_CustomDefeat_op_Equality_CustomDefeat__CustomDefeat_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomDefeat_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomDefeat_null = default(UnityEngine.Object);
            UnityEngine.Object CustomDefeat_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_CustomDefeat_op_Inequality_CustomDefeat__CustomDefeat_ = CustomDefeat_null != CustomDefeat_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CustomDefeat_op_Inequality_CustomDefeat__CustomDefeat_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the two-argument Invoke overload.
            soi_bool_CustomDefeat_op_Inequality_CustomDefeat__CustomDefeat_.Invoke(null, CustomDefeat_null, CustomDefeat_null2);
            soi_bool_CustomDefeat_op_Inequality_CustomDefeat__CustomDefeat_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomEventTrigger_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomEventTrigger_null = default(UnityEngine.Object);
            // The operand is null, so the result is false.
            bool bool_CustomEventTrigger_op_Implicit_CustomEventTrigger__CustomEventTrigger_ = (bool)CustomEventTrigger_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_CustomEventTrigger_op_Implicit_CustomEventTrigger__CustomEventTrigger_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // A null target and one operand are passed.
            soi_bool_CustomEventTrigger_op_Implicit_CustomEventTrigger__CustomEventTrigger_.Invoke(null, CustomEventTrigger_null);
            soi_bool_CustomEventTrigger_op_Implicit_CustomEventTrigger__CustomEventTrigger_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomEventTrigger_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomEventTrigger_null = default(UnityEngine.Object);
            UnityEngine.Object CustomEventTrigger_null2 = default(UnityEngine.Object);
            // This evaluates to true.
            bool bool_CustomEventTrigger_op_Equality_CustomEventTrigger__CustomEventTrigger_ = CustomEventTrigger_null == CustomEventTrigger_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CustomEventTrigger_op_Equality_CustomEventTrigger__CustomEventTrigger_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the two-argument Invoke.
            soi_bool_CustomEventTrigger_op_Equality_CustomEventTrigger__CustomEventTrigger_.Invoke(null, CustomEventTrigger_null, CustomEventTrigger_null2);
            soi_bool_CustomEventTrigger_op_Equality_CustomEventTrigger__CustomEventTrigger_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomEventTrigger_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object CustomEventTrigger_null = default(UnityEngine.Object);
            UnityEngine.Object CustomEventTrigger_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_CustomEventTrigger_op_Inequality_CustomEventTrigger__CustomEventTrigger_ = CustomEventTrigger_null != CustomEventTrigger_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_CustomEventTrigger_op_Inequality_CustomEventTrigger__CustomEventTrigger_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // A null target and both operands are passed.
            soi_bool_CustomEventTrigger_op_Inequality_CustomEventTrigger__CustomEventTrigger_.Invoke(null, CustomEventTrigger_null, CustomEventTrigger_null2);
            soi_bool_CustomEventTrigger_op_Inequality_CustomEventTrigger__CustomEventTrigger_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DefeatCutinQueue_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object DefeatCutinQueue_null = default(UnityEngine.Object);
            // This converts null to false.
            bool bool_DefeatCutinQueue_op_Implicit_DefeatCutinQueue__DefeatCutinQueue_ = (bool)DefeatCutinQueue_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_DefeatCutinQueue_op_Implicit_DefeatCutinQueue__DefeatCutinQueue_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the one-argument Invoke.
            soi_bool_DefeatCutinQueue_op_Implicit_DefeatCutinQueue__DefeatCutinQueue_.Invoke(null, DefeatCutinQueue_null);
            soi_bool_DefeatCutinQueue_op_Implicit_DefeatCutinQueue__DefeatCutinQueue_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DefeatCutinQueue_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object DefeatCutinQueue_null = default(UnityEngine.Object);
            UnityEngine.Object DefeatCutinQueue_null2 = default(UnityEngine.Object);
            // Two nulls give true.
            bool bool_DefeatCutinQueue_op_Equality_DefeatCutinQueue__DefeatCutinQueue_ = DefeatCutinQueue_null == DefeatCutinQueue_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_DefeatCutinQueue_op_Equality_DefeatCutinQueue__DefeatCutinQueue_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The operands are passed in order after the null target.
            soi_bool_DefeatCutinQueue_op_Equality_DefeatCutinQueue__DefeatCutinQueue_.Invoke(null, DefeatCutinQueue_null, DefeatCutinQueue_null2);
            soi_bool_DefeatCutinQueue_op_Equality_DefeatCutinQueue__DefeatCutinQueue_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DefeatCutinQueue_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object DefeatCutinQueue_null = default(UnityEngine.Object);
            UnityEngine.Object DefeatCutinQueue_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_DefeatCutinQueue_op_Inequality_DefeatCutinQueue__DefeatCutinQueue_ = DefeatCutinQueue_null != DefeatCutinQueue_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_DefeatCutinQueue_op_Inequality_DefeatCutinQueue__DefeatCutinQueue_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the two-argument Invoke overload.
            soi_bool_DefeatCutinQueue_op_Inequality_DefeatCutinQueue__DefeatCutinQueue_.Invoke(null, DefeatCutinQueue_null, DefeatCutinQueue_null2);
            soi_bool_DefeatCutinQueue_op_Inequality_DefeatCutinQueue__DefeatCutinQueue_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManager_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManager_null = default(UnityEngine.Object);
            // The result is false for the null default.
            bool bool_GameManager_op_Implicit_GameManager__GameManager_ = (bool)GameManager_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_GameManager_op_Implicit_GameManager__GameManager_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // One operand is passed after the null target.
            soi_bool_GameManager_op_Implicit_GameManager__GameManager_.Invoke(null, GameManager_null);
            soi_bool_GameManager_op_Implicit_GameManager__GameManager_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManager_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManager_null = default(UnityEngine.Object);
            UnityEngine.Object GameManager_null2 = default(UnityEngine.Object);
            // This evaluates to true.
            bool bool_GameManager_op_Equality_GameManager__GameManager_ = GameManager_null == GameManager_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_GameManager_op_Equality_GameManager__GameManager_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the two-argument Invoke.
            soi_bool_GameManager_op_Equality_GameManager__GameManager_.Invoke(null, GameManager_null, GameManager_null2);
            soi_bool_GameManager_op_Equality_GameManager__GameManager_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManager_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManager_null = default(UnityEngine.Object);
            UnityEngine.Object GameManager_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_GameManager_op_Inequality_GameManager__GameManager_ = GameManager_null != GameManager_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_GameManager_op_Inequality_GameManager__GameManager_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // A null target and both operands are passed.
            soi_bool_GameManager_op_Inequality_GameManager__GameManager_.Invoke(null, GameManager_null, GameManager_null2);
            soi_bool_GameManager_op_Inequality_GameManager__GameManager_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManagerDebugHelper_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManagerDebugHelper_null = default(UnityEngine.Object);
            // Null converts to false.
            bool bool_GameManagerDebugHelper_op_Implicit_GameManagerDebugHelper__GameManagerDebugHelper_ = (bool)GameManagerDebugHelper_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_GameManagerDebugHelper_op_Implicit_GameManagerDebugHelper__GameManagerDebugHelper_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the one-argument Invoke overload.
            soi_bool_GameManagerDebugHelper_op_Implicit_GameManagerDebugHelper__GameManagerDebugHelper_.Invoke(null, GameManagerDebugHelper_null);
            soi_bool_GameManagerDebugHelper_op_Implicit_GameManagerDebugHelper__GameManagerDebugHelper_.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManagerDebugHelper_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManagerDebugHelper_null = default(UnityEngine.Object);
            UnityEngine.Object GameManagerDebugHelper_null2 = default(UnityEngine.Object);
            // Two nulls compare equal, giving true.
            bool bool_GameManagerDebugHelper_op_Equality_GameManagerDebugHelper__GameManagerDebugHelper_ = GameManagerDebugHelper_null == GameManagerDebugHelper_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_GameManagerDebugHelper_op_Equality_GameManagerDebugHelper__GameManagerDebugHelper_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The operands follow the null target.
            soi_bool_GameManagerDebugHelper_op_Equality_GameManagerDebugHelper__GameManagerDebugHelper_.Invoke(null, GameManagerDebugHelper_null, GameManagerDebugHelper_null2);
            soi_bool_GameManagerDebugHelper_op_Equality_GameManagerDebugHelper__GameManagerDebugHelper_.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManagerDebugHelper_op_Inequality()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManagerDebugHelper_null = default(UnityEngine.Object);
            UnityEngine.Object GameManagerDebugHelper_null2 = default(UnityEngine.Object);
            // This evaluates to false.
            bool bool_GameManagerDebugHelper_op_Inequality_GameManagerDebugHelper__GameManagerDebugHelper_ = GameManagerDebugHelper_null != GameManagerDebugHelper_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_GameManagerDebugHelper_op_Inequality_GameManagerDebugHelper__GameManagerDebugHelper_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // This binds to the two-argument Invoke.
            soi_bool_GameManagerDebugHelper_op_Inequality_GameManagerDebugHelper__GameManagerDebugHelper_.Invoke(null, GameManagerDebugHelper_null, GameManagerDebugHelper_null2);
            soi_bool_GameManagerDebugHelper_op_Inequality_GameManagerDebugHelper__GameManagerDebugHelper_.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub, the first of the two stubs that close the class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManagerSwitch_op_Implicit()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManagerSwitch_null = default(UnityEngine.Object);
            // A null operand converts to false.
            bool bool_GameManagerSwitch_op_Implicit_GameManagerSwitch__GameManagerSwitch_ = (bool)GameManagerSwitch_null;
            StaticFunctionInvoker<UnityEngine.Object, bool> soi_bool_GameManagerSwitch_op_Implicit_GameManagerSwitch__GameManagerSwitch_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // A single operand is passed after the null target.
            soi_bool_GameManagerSwitch_op_Implicit_GameManagerSwitch__GameManagerSwitch_.Invoke(null, GameManagerSwitch_null);
            // The target-only Invoke references the remaining overload for this closed type.
            soi_bool_GameManagerSwitch_op_Implicit_GameManagerSwitch__GameManagerSwitch_.Invoke(null);
        }

        /// <summary>
        /// Equality stub, and the last method in the class. It keeps Unity's == and its
        /// two-parameter invoker in the build like the stubs before it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GameManagerSwitch_op_Equality()
        {
            // UnityEngine.Object
            UnityEngine.Object GameManagerSwitch_null = default(UnityEngine.Object);
            UnityEngine.Object GameManagerSwitch_null2 = default(UnityEngine.Object);
            // Both operands are null, so Unity's == returns true.
            bool bool_GameManagerSwitch_op_Equality_GameManagerSwitch__GameManagerSwitch_ = GameManagerSwitch_null == GameManagerSwitch_null2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> soi_bool_GameManagerSwitch_op_Equality_GameManagerSwitch__GameManagerSwitch_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
            // The two-value Invoke overload is chosen because the wrapped operator has two
            // parameters.
            soi_bool_GameManagerSwitch_op_Equality_GameManagerSwitch__GameManagerSwitch_.Invoke(null, GameManagerSwitch_null, GameManagerSwitch_null2);
            // The call with only the target references the bare Invoke overload of this closed
            // invoker type.
            soi_bool_GameManagerSwitch_op_Equality_GameManagerSwitch__GameManagerSwitch_.Invoke(null);
        }
    }
}
