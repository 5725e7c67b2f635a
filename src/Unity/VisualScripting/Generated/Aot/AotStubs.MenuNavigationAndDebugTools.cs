/*
 * Keeps Unity's overloaded ==, != and bool conversion on UnityEngine.Object referenced, and builds
 * the matching closed StaticFunctionInvoker types, so ahead-of-time builds for Visual Scripting
 * still contain them. Each stub follows the same steps: it declares operands set to default
 * (null), evaluates the operator into a discard, constructs an invoker from a default argument,
 * then calls Invoke through both its target-plus-arguments overload and its target-only overload.
 * The stubs share no state and need no call order. Each carries Preserve so that stripping keeps
 * it. Every body works on UnityEngine.Object whatever type name its method prefix carries.
 */
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve keeps this method through Unity's managed code stripping even when nothing
        /// calls it; without it the build could drop the method, and with it the operator and
        /// invoker references below.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MaxFrameRate_op_Equality()
        {
            // default for a reference type is null, so both operands start as null; the stub needs
            // no real scene object, because it only has to reference the operator.
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // UnityEngine.Object overloads ==, so this line calls Unity's operator rather than
            // plain reference comparison; with both operands null it yields true, and the discard
            // keeps the call while ignoring the value.
            _ = arg0 == arg1;
            // Three type arguments describe two UnityEngine.Object parameters and a bool result,
            // the shape of a binary operator; the constructor receives default for its single
            // argument.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Passes null as the target, as fits a static operator with no instance, followed by
            // the two operands; this references the two-argument Invoke overload of this closed
            // invoker type.
            invoker.Invoke(null, arg0, arg1);
            // Referencing the target-only overload as well means both Invoke paths of the same
            // closed type are kept, not just the one that takes operands.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Mirrors the equality stub with != in its place; the two are kept as a pair so that each
        /// operator has its own preserved reference.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MaxFrameRate_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Unity's != is the counterpart of its ==; for two null operands it gives false, but
            // only the reference to the operator matters here.
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Unary stub: it references UnityEngine.Object's conversion to bool and an invoker with
        /// one parameter plus a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MenuDefaultState_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // The explicit cast selects UnityEngine.Object's implicit bool operator, which is
            // false for a null or destroyed object; with this null operand the result is false and
            // is discarded.
            _ = (bool)arg0;
            // Two type arguments here, one parameter and the bool result, against the three used
            // by the equality and inequality stubs.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // A null target and the single operand reference the one-argument Invoke overload,
            // matching the unary arity of this invoker.
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Despite the prefix, the operands are typed UnityEngine.Object, so the operator
        /// referenced is the base-class one and not an operator declared on a type with this name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MenuDefaultState_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Both operands are null, so Unity's equality is true; null never throws here because
            // the operator handles null on either side.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Argument order follows the generic parameters: target first, then the two operands
            // of type UnityEngine.Object.
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The inequality stubs have the same body as the equality ones apart from the operator
        /// token; editing one pattern without the other would leave the two out of step.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MenuDefaultState_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // A discard is needed because a bare comparison is not a valid C# statement; assigning
            // to _ makes it compile without a variable.
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// A new stub for another prefix copies one of these three bodies and keeps the Preserve
        /// attribute; the name is free, but it must be unique within the whole partial class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ModalUIFocusAuthority_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // For null, the bool conversion returns false before it looks at any native object, so
            // this line runs without any object being created.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // The operand passes as UnityEngine.Object; even if it were an instance of a derived
            // type, the static type fixes which invoker instantiation is referenced.
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// AotStubs is partial, so other declarations of the class can add stubs of their own; all
        /// member names across those parts must stay distinct.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ModalUIFocusAuthority_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // The static type UnityEngine.Object picks Unity's overload at compile time; if the
            // operands were typed object, plain reference equality would be bound and Unity's
            // operator would drop out of the build.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Invoke's arguments are typed object, so the operands are passed as references and no
            // conversion happens here.
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality pair for this prefix; its body matches the earlier inequality stubs, so the
        /// same reasoning applies.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ModalUIFocusAuthority_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Unity defines != as the negation of its ==, so two null operands give false.
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub for this prefix; the body uses only UnityEngine.Object and nothing
        /// from a type named by the prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void NavigationDebugger_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // The conversion is what lets a UnityEngine.Object serve in a condition; referencing
            // it here keeps that operator available in the build.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // The one-argument call and the target-only call below cover the two Invoke overloads
            // that this unary invoker type exposes here.
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The equality stub for this prefix repeats the same two-operand pattern; the prefix only
        /// makes the method name unique.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void NavigationDebugger_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // The two operands are separate locals, not one value compared with itself, so the
            // binary operator is referenced with two distinct arguments.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            // The target-only call takes no operands; it exists only so that overload of the
            // closed type is referenced too.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Pairs with the equality stub above; with both present, each binary operator on
        /// UnityEngine.Object gets an invoker instantiation of its own.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void NavigationDebugger_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The unary stubs share a single closed invoker type, StaticFunctionInvoker of
        /// UnityEngine.Object and bool, so any one of them is enough to keep that type's generic
        /// code.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void OnScreenDebug_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // The cast has the same effect on the value as a null check through Unity's operator;
            // a direct "is null" pattern would not reference the operator.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // Constructing the invoker and calling it happen in the same method, so the build sees
            // both the constructor and the Invoke overloads of the closed type together.
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// This equality stub and the one for every other prefix close StaticFunctionInvoker over
        /// the same three type arguments.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void OnScreenDebug_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            // The invoker is a local that does not escape the method; nothing shown stores it or
            // shares it with another stub.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The inequality pattern again; its only difference from the equality stub is the !=
        /// token.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void OnScreenDebug_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// A unary stub for the prefix below; its first line sets the operand to null so the
        /// conversion has an input.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RaycastDebugger_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // With a null operand the cast yields false; the line's purpose is the reference to
            // the operator, so the value is never read.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The equality stub here pairs with the inequality stub after it; both must carry
        /// Preserve, or stripping could drop either one on its own.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RaycastDebugger_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Unity's equality treats a destroyed object as equal to null; both operands here are
            // null already, so the result is true.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for the same prefix; the invoker type it builds is identical to the
        /// equality stub's because both operators share one signature.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RaycastDebugger_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Unary conversion stub; the bool result is the last generic argument, as the invoker's
        /// type parameters end with the return type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RepeatedClickButton_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // The conversion result is discarded; if the bool were stored in an unused local it
            // would change nothing, since only the operator reference matters.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Binary stub; the operands are declared one per line so each stays a typed
        /// UnityEngine.Object local rather than a null literal.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RepeatedClickButton_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Writing null == null directly would not bind Unity's overload, since null literals
            // have no type; typed locals force UnityEngine.Object's operator.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void RepeatedClickButton_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub; like the others, it depends on no instance field and no other
        /// stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RewiredInputMonitor_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // Unity's bool operator reports whether the object exists; for default input the
            // answer is false.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub with the standard body; the prefix and nothing in the code separates it
        /// from the other equality stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RewiredInputMonitor_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            // The default constructor argument yields an invoker built from null; the lines after
            // it reference its Invoke overloads.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub; any change to the parameter types would change which closed invoker
        /// type it keeps.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RewiredInputMonitor_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the next prefix, built the same way as every unary stub here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RewiredUINavigator_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            // The invoker's generic arguments must match the operator's signature,
            // UnityEngine.Object in and bool out, for this stub to keep the right instantiation.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality pair member for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RewiredUINavigator_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Comparison of two null UnityEngine.Object operands; Unity's operator returns true
            // without reaching native code.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality pair member; it ends with the same pair of Invoke calls as the equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void RewiredUINavigator_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Unary conversion stub; Preserve marks it like every other method in this class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ScrollToSelection_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // The explicit (bool) cast is needed because a bare identifier is not a statement; the
            // discard receives the converted value.
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; its order among the other stubs in the class has no effect.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ScrollToSelection_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // The discard target _ takes a bool each time it is assigned and holds no state shared
            // between stubs.
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub with the standard body.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ScrollToSelection_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub for this prefix, with the same single operand and two-argument invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpriteToggle_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; like the rest, it takes no parameters and returns nothing, so it can be
        /// called without setup.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpriteToggle_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub, matching the equality one above it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SpriteToggle_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Unary stub; the same conversion reference appears under each prefix, which keeps every
        /// generated name present.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void StickyRadioGroup_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void StickyRadioGroup_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void StickyRadioGroup_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; the operand is a default local, so the stub depends on no scene state.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SubmitCancelButtonHandler_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub whose operator and invoker match the earlier ones exactly.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SubmitCancelButtonHandler_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub whose operator and invoker match the earlier ones exactly.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SubmitCancelButtonHandler_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Unary stub built the same way; the prefix only names the method.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Thief_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; the body again uses UnityEngine.Object for both operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Thief_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub paired with the equality stub above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Thief_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub for this prefix, built the same way as the rest.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPDisablerOnMissingLocale_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; it ends, like the others, with the target-only Invoke call.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPDisablerOnMissingLocale_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPDisablerOnMissingLocale_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Unary conversion stub; its invoker type is the same closed StaticFunctionInvoker of
        /// UnityEngine.Object and bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPPerLocaleSettings_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPPerLocaleSettings_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPPerLocaleSettings_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; it reads no field or parameter, only its own default local.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPVisibilityByTarget_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub following the same pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPVisibilityByTarget_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub following the same pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TMPVisibilityByTarget_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Unary stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionalScreen_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionalScreen_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionalScreen_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; the operand null gives false from Unity's bool operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionButtonGuard_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; the two null operands compare equal.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionButtonGuard_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub; the two null operands give false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TransitionButtonGuard_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the last prefix in the class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TutorialPageNavigator_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            _ = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for the last prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TutorialPageNavigator_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 == arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub, the last member of this part of the partial class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TutorialPageNavigator_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            _ = arg0 != arg1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
    }
}
