/*
 * Declares static methods on the partial AotStubs class. Each method applies one
 * UnityEngine.Object operator (the bool conversion, == or !=) to null locals and discards the
 * result. It then builds a StaticFunctionInvoker whose type arguments match that operator's
 * signature and calls Invoke on it in two forms. The class and every method carry [Preserve],
 * which tells Unity's managed code stripping to keep them, so the operators and the closed generic
 * invoker types they mention stay referenced in the build. The methods take no input, share no
 * state and return nothing; they mostly come in sets of three per demo name, with every operand
 * typed UnityEngine.Object.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using UnityEngine.Scripting;

    [Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// The method name joins a demo type path and an operator name with underscores, but the
        /// body only ever works with UnityEngine.Object, so the name is a label and does not select
        /// the operator.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_EightPlayersExample_Player_op_Implicit()
        {
            // A null local is enough here because nothing reads a real object; the declared type
            // UnityEngine.Object is what decides which conversion operator C# binds to.
            UnityEngine.Object arg0 = null;
            // Unity's implicit bool conversion returns false for a null UnityEngine.Object, so
            // this expression yields false; the discard turns the expression into a statement
            // without keeping the value.
            _ = (bool)arg0;

            // The two type arguments mirror the conversion's signature, one UnityEngine.Object
            // parameter and a bool result, and the constructor receives null.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // This call passes a leading null followed by the operand, matching the invoker's
            // parameter list one to one.
            invoker.Invoke(null, arg0);
            // This second call passes only the leading null, so a different Invoke call shape on
            // the same closed type is also referenced.
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_EightPlayersExample_Player_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // With both operands null, Unity's overloaded equality operator treats them as equal,
            // so the discarded result here is true.
            _ = arg0 == arg1;

            // Equality needs three type arguments: two UnityEngine.Object operands followed by the
            // bool result, in the same parameters-then-result order as the conversion stub.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both operands are passed after the leading null, in the same left-then-right order
            // as the == expression above.
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_EightPlayersExample_Player_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Unity's != is the negation of its ==, so two null operands give false here; the
            // invoker that follows has the same three-argument shape as in the equality stub.
            _ = arg0 != arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// From here on, each demo name repeats the same three stubs; only the method names differ,
        /// and the statements match the first set line for line.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_FallbackJoystickIdentificationDemo_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Unity's bool conversion is false both for null and for a destroyed object, but since
            // arg0 is always null here, only the null path is ever evaluated.
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_FallbackJoystickIdentificationDemo_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            // The same closed generic type appears in every equality and inequality stub, because
            // == and != share the signature (UnityEngine.Object, UnityEngine.Object) returning
            // bool.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_FallbackJoystickIdentificationDemo_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Rewired_Demos_PlayerMouseSpriteExample_op_Implicit()
        {
            // Because the local is typed UnityEngine.Object and not the demo class, a demo type
            // that is renamed or removed leaves this statement compiling unchanged.
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PlayerMouseSpriteExample_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PlayerMouseSpriteExample_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // The invoker is built before either Invoke call and then reused for both calls, so
            // one instance covers both call shapes.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Like every stub here, this method takes no parameters and returns void; whatever the
        /// operator produces is discarded inside the body.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_PlayerPointerEventHandlerExample_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PlayerPointerEventHandlerExample_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PlayerPointerEventHandlerExample_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // A new stub for another two-operand operator would follow this pattern: the operand
            // types first and the result type last in the type argument list.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The conversion stubs differ from the comparison stubs only in arity: one operand and a
        /// two-argument invoker, against two operands and a three-argument invoker.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_UIPointer_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_UIPointer_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_UIPointer_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // Constructor and Invoke calls all receive literal nulls, so nothing in this method
            // depends on scene objects or on state outside the method.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The nested type path in this name is joined with underscores in the same way as the
        /// top-level demo names, and the body is unaffected by that nesting.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_PressAnyButtonToJoinExample_Assigner_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressAnyButtonToJoinExample_Assigner_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressAnyButtonToJoinExample_Assigner_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // No value from the inequality expression above feeds into the invoker; the two parts
            // of the method are independent and could run in either order.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Each set uses the same three operator suffixes, Implicit, Equality and Inequality, so a
        /// search on one suffix finds the matching stubs for every demo name.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_PressAnyButtonToJoinExample_GamePlayer_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressAnyButtonToJoinExample_GamePlayer_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressAnyButtonToJoinExample_GamePlayer_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // Here too the invoker's last type argument is bool, matching the result type of the
            // != operator whose expression sits just above.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// This stub, like its equality and inequality neighbours, uses UnityEngine.Object
        /// operands, so the three stubs reference the same operators as every other set.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_PressStartToJoinExample_Assigner_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressStartToJoinExample_Assigner_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressStartToJoinExample_Assigner_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // Since the operands are null, Unity's != gives false; a maintainer adding real
            // objects here would change that value but not which operator is referenced.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Dropping [Preserve] from a single method would only expose that method to stripping; the
        /// class-level attribute and the other methods keep their own markers.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_PressStartToJoinExample_GamePlayer_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressStartToJoinExample_GamePlayer_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_PressStartToJoinExample_GamePlayer_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // The three-argument invoker is constructed again in this method rather than shared,
            // because the stubs keep no fields and each method stands alone.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The short demo name here gives the same body as the long nested names; the conversion
        /// again evaluates to false on the null local.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_Bullet_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_Bullet_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_Bullet_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // Passing the operands after the leading null keeps the Invoke argument order aligned
            // with the type argument order (left operand, then right operand).
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// This set begins the remapping demo names; its statements are the same conversion,
        /// equality and inequality pattern shown in the first set.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_SimpleCombinedKeyboardMouseRemapping_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_SimpleCombinedKeyboardMouseRemapping_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_SimpleCombinedKeyboardMouseRemapping_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // Both Invoke calls appear even though their results are ignored, so both overloads
            // stay referenced for this three-argument closed type.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Here the bool conversion again runs on a null UnityEngine.Object, so it yields false
        /// whatever the demo type's own members would do.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_SimpleControlRemapping_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_SimpleControlRemapping_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_SimpleControlRemapping_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // The equality and inequality stubs construct identical invoker types; only the
            // operator expression above each construction tells the two methods apart.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The message demo name follows the same layout, with the conversion first, then equality,
        /// then inequality, matching the order used in every earlier set.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_ControlMapperDemoMessage_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_ControlMapperDemoMessage_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_ControlMapperDemoMessage_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // With null inputs, the inequality expression above evaluates to false before this
            // invoker is built, and the invoker receives the same pair of nulls.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The GamepadTemplateUI sets nest one level deeper in their names, yet their bodies stay
        /// typed on UnityEngine.Object like all the others.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_ControllerUIEffect_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_ControllerUIEffect_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_ControllerUIEffect_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // As elsewhere, the constructor's single argument is null, and the invoker is used
            // only for the two Invoke calls that follow.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The element stub repeats the conversion pattern; its discarded result is false because
        /// arg0 is null.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_ControllerUIElement_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_ControllerUIElement_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_ControllerUIElement_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // Keeping the type arguments exactly (UnityEngine.Object, UnityEngine.Object, bool)
            // keeps this stub referencing the same closed type as the equality stubs.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The repeated segment in this name comes from the demo path as written; the body is the
        /// same single-operand conversion stub.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_GamepadTemplateUI_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_GamepadTemplateUI_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_GamepadTemplateUI_GamepadTemplateUI_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // Two null operands make Unity's != return false, and the invoker that follows mirrors
            // that two-in, one-out signature.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The CustomPlatform names are the longest here, but the three stubs under them match the
        /// earlier sets statement for statement.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomPlatform_CustomPlatformHardwareJoystickMapPlatformDataSet_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_CustomPlatform_CustomPlatformHardwareJoystickMapPlatformDataSet_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_CustomPlatform_CustomPlatformHardwareJoystickMapPlatformDataSet_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // A shared closed generic type across many methods is harmless here, since each
            // construction is local and no instance outlives its method.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// This manager stub applies the same null conversion, giving false, before building the
        /// two-argument invoker.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomPlatform_CustomPlatformManager_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_CustomPlatform_CustomPlatformManager_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 == arg1;

            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        [Preserve]
        public static void Rewired_Demos_CustomPlatform_CustomPlatformManager_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            _ = arg0 != arg1;

            // The inequality stub for this name ends its set just as the others do, with the
            // invoker referenced through both Invoke call shapes.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The final stub covers only the conversion for its demo name, using the same body as
        /// every other Implicit stub in the class.
        /// </summary>
        [Preserve]
        public static void Rewired_Demos_CustomPlatform_MyPlatformHardwareJoystickMapPlatformMap_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            _ = (bool)arg0;

            // The two-argument invoker again pairs one UnityEngine.Object parameter with a bool
            // result, and it is called with a leading null, first with the operand and then
            // without it.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
    }
}
