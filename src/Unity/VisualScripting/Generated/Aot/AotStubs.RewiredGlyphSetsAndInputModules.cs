/*
 * Each static method names a type and one of its operators, then references that operator as
 * declared on UnityEngine.Object, together with a matching StaticFunctionInvoker instantiation
 * from Unity Visual Scripting. The bodies build only null operands, discard every result and call
 * Invoke on invokers constructed from a null argument, so their effect lies in what they reference
 * rather than in anything they compute. The [Preserve] attribute on the class and on each method
 * keeps Unity's managed code stripping from removing them, and with them the operators and generic
 * invoker types they mention. The methods share no state and need no call order.
 */
using System;
using Unity.VisualScripting;
using Unity.VisualScripting.FullSerializer;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    [Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// The operands are typed as UnityEngine.Object, so this != binds to UnityEngine.Object's
        /// operator even though the method name carries another type. Any subclass that inherits
        /// the operator without redeclaring it compares the same way, which is why the base-typed
        /// operands stand in for the named type.
        /// </summary>
        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredEventSystem_op_Inequality()
        {
            // Null operands are enough because nothing in the body needs a real object. With both
            // operands null, UnityEngine.Object's != yields false, and that value goes unread.
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            // The three type arguments mirror the operator signature in order: first operand,
            // second operand, result. So (UnityEngine.Object, UnityEngine.Object) -> bool becomes
            // StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>, and any new
            // stub for a two-operand operator needs the same order.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The first argument is the invocation target, passed as null because the operator is
            // static. The next two supply the operands in the same order as the type arguments.
            __cachedFunction0.Invoke(null, arg0, arg1);
            // A second Invoke with only the target references the call shape that carries no
            // operand values, so both call forms appear for this instantiation.
            __cachedFunction0.Invoke(null);
        }

        /// <summary>
        /// Conversion stubs pair UnityEngine.Object's conversion to bool with an invoker that has
        /// two type arguments: the single parameter type and the bool result.
        /// </summary>
        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredInputManagerFinder_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The explicit cast selects UnityEngine.Object's implicit bool operator. For this null
            // operand it yields false. A destroyed Unity object also yields false, and a live one
            // yields true.
            var __local0 = (bool)arg0;
            // Only one operand type comes before the result here, so this is a different generic
            // instantiation from the one the equality and inequality stubs use, and it has to be
            // referenced on its own.
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction1.Invoke(null, arg0);
            // As in the comparison stubs, the target-only Invoke follows the full call, which here
            // passes one operand.
            __cachedFunction1.Invoke(null);
        }

        /// <summary>
        /// Equality stubs keep the layout of the inequality ones: two null operands, the operator
        /// applied once, then a three-argument invoker called twice.
        /// </summary>
        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredInputManagerFinder_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // With both operands null, UnityEngine.Object's == yields true. The result lands in
            // __local0 only so the expression forms a valid statement; nothing reads it.
            var __local0 = arg0 == arg1;
            // The invoker type is the same one the inequality stubs use. Each method still creates
            // its own instance in a method-scoped local, so the numeric suffix is only a name and
            // the locals never interact.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction2.Invoke(null, arg0, arg1);
            __cachedFunction2.Invoke(null);
        }

        /// <summary>
        /// From the group before this one to the end, each named type gets three stubs in the order
        /// conversion, equality, inequality. The suffix on the invoker local rises by one per
        /// method across the class.
        /// </summary>
        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredInputManagerFinder_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Null != null gives false here, the mirror of the equality stub just above, where the
            // same operands give true.
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction3 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both operands follow the null target in the order the type arguments declare, first
            // then second.
            __cachedFunction3.Invoke(null, arg0, arg1);
            __cachedFunction3.Invoke(null);
        }

        /// <summary>
        /// Removing a stub drops only its own references. Every other stub with the same operand
        /// shape still names the same operator and the same invoker instantiation.
        /// </summary>
        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredPointerInputModule_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The operand's static type decides the conversion used. Because arg0 is
            // UnityEngine.Object, the conversion is the base one even if the named type declared
            // its own.
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction4 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction4.Invoke(null, arg0);
            __cachedFunction4.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredPointerInputModule_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Worked case: arg0 and arg1 are both null, so == returns true. If either held a live
            // object and the other stayed null, it would return false.
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction5 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction5.Invoke(null, arg0, arg1);
            __cachedFunction5.Invoke(null);
        }

        /// <summary>
        /// The inequality stub for the same type comes straight after the equality stub, completing
        /// the three for this name.
        /// </summary>
        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredPointerInputModule_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction6 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Invoke receives the operands boxed as object arguments. The null target and null
            // operands pass through unchanged.
            __cachedFunction6.Invoke(null, arg0, arg1);
            __cachedFunction6.Invoke(null);
        }

        /// <summary>
        /// The stub for the next named type starts a new group of three. Its body matches every
        /// other conversion stub, and only the method name and the local's suffix differ.
        /// </summary>
        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredStandaloneInputModule_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            // The generic arguments must match the operator exactly: UnityEngine.Object in, bool
            // out. A different parameter type would reference a different instantiation.
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction7 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction7.Invoke(null, arg0);
            __cachedFunction7.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredStandaloneInputModule_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // UnityEngine.Object's == also treats a destroyed object as equal to null, so the
            // comparison this stub references reports Unity object lifetime, not just reference
            // identity.
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction8 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction8.Invoke(null, arg0, arg1);
            __cachedFunction8.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Integration_UnityUI_RewiredStandaloneInputModule_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction9 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction9.Invoke(null, arg0, arg1);
            __cachedFunction9.Invoke(null);
        }

        /// <summary>
        /// The next group follows the same three-stub pattern; its bodies are identical to the
        /// others and differ only in naming.
        /// </summary>
        [Preserve]
        public static void Rewired_Localization_LocalizedStringProvider_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // For a null operand the conversion gives false, matching what the matching equality
            // stub reports when it compares null with null.
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction10 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction10.Invoke(null, arg0);
            __cachedFunction10.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Localization_LocalizedStringProvider_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction11 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The target passed first is null in every Invoke call in this class, consistent with
            // each referenced member being a static operator.
            __cachedFunction11.Invoke(null, arg0, arg1);
            __cachedFunction11.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Localization_LocalizedStringProvider_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction12 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction12.Invoke(null, arg0, arg1);
            __cachedFunction12.Invoke(null);
        }

        /// <summary>
        /// This conversion stub targets the next name in the list and, like the rest, touches
        /// UnityEngine.Object's conversion rather than a member of that type.
        /// </summary>
        [Preserve]
        public static void Rewired_Localization_LocalizedStringProviderBase_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction13 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction13.Invoke(null, arg0);
            __cachedFunction13.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Localization_LocalizedStringProviderBase_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Both operands are null, so == gives true.
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction14 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction14.Invoke(null, arg0, arg1);
            __cachedFunction14.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Localization_LocalizedStringProviderBase_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction15 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction15.Invoke(null, arg0, arg1);
            __cachedFunction15.Invoke(null);
        }

        /// <summary>
        /// Each new group restarts the implicit, equality, inequality order, so adding a type means
        /// three methods, each with a new suffix.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyph_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction16 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction16.Invoke(null, arg0);
            __cachedFunction16.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyph_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // The equality expression uses the static types of both locals. Declaring them as the
            // named type instead would bind to any == that type declares, changing what is
            // referenced.
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction17 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction17.Invoke(null, arg0, arg1);
            __cachedFunction17.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyph_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction18 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction18.Invoke(null, arg0, arg1);
            __cachedFunction18.Invoke(null);
        }

        /// <summary>
        /// Names ending in Base get their own stubs too, with bodies identical to those of the
        /// names without it, since every stub uses the UnityEngine.Object operators.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphBase_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction19 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The Invoke carrying one operand matches the invoker's single parameter type; passing
            // two here would not fit its signature.
            __cachedFunction19.Invoke(null, arg0);
            __cachedFunction19.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphBase_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction20 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction20.Invoke(null, arg0, arg1);
            __cachedFunction20.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphBase_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction21 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction21.Invoke(null, arg0, arg1);
            __cachedFunction21.Invoke(null);
        }

        /// <summary>
        /// Another conversion stub in the same shape: a null operand cast to bool, a
        /// two-type-argument invoker, then two Invoke calls.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphSelectorOptionsSO_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction22 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction22.Invoke(null, arg0);
            __cachedFunction22.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphSelectorOptionsSO_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Equality on two nulls yields true, as in every equality stub here.
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction23 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction23.Invoke(null, arg0, arg1);
            __cachedFunction23.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphSelectorOptionsSO_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction24 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction24.Invoke(null, arg0, arg1);
            __cachedFunction24.Invoke(null);
        }

        /// <summary>
        /// The pattern repeats unchanged for this group, so edits to the layout would have to be
        /// applied to every group to keep them consistent.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphSelectorOptionsSOBase_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction25 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction25.Invoke(null, arg0);
            __cachedFunction25.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphSelectorOptionsSOBase_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction26 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction26.Invoke(null, arg0, arg1);
            __cachedFunction26.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_ControllerElementGlyphSelectorOptionsSOBase_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Inequality on two nulls yields false.
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction27 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction27.Invoke(null, arg0, arg1);
            __cachedFunction27.Invoke(null);
        }

        /// <summary>
        /// No stub depends on another, so groups can be reordered or removed independently without
        /// affecting the rest.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_DefaultControllerElementGlyphSettingsBase_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction28 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction28.Invoke(null, arg0);
            __cachedFunction28.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_DefaultControllerElementGlyphSettingsBase_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction29 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction29.Invoke(null, arg0, arg1);
            __cachedFunction29.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_DefaultControllerElementGlyphSettingsBase_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction30 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction30.Invoke(null, arg0, arg1);
            __cachedFunction30.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the next name: null casts to false through the base operator.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_GlyphOrTextBase_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction31 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction31.Invoke(null, arg0);
            __cachedFunction31.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphOrTextBase_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction32 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction32.Invoke(null, arg0, arg1);
            __cachedFunction32.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphOrTextBase_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction33 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction33.Invoke(null, arg0, arg1);
            __cachedFunction33.Invoke(null);
        }

        /// <summary>
        /// Each method stays static and parameterless, so every operand it needs is a local set to
        /// null inside the body.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_GlyphProvider_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction34 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction34.Invoke(null, arg0);
            __cachedFunction34.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphProvider_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction35 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction35.Invoke(null, arg0, arg1);
            __cachedFunction35.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphProvider_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction36 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction36.Invoke(null, arg0, arg1);
            __cachedFunction36.Invoke(null);
        }

        /// <summary>
        /// This conversion stub and the two after it follow the layout of the earlier groups.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_GlyphSet_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction37 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction37.Invoke(null, arg0);
            __cachedFunction37.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphSet_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction38 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction38.Invoke(null, arg0, arg1);
            __cachedFunction38.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphSet_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction39 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction39.Invoke(null, arg0, arg1);
            __cachedFunction39.Invoke(null);
        }

        /// <summary>
        /// The three stubs for this name repeat the base-typed pattern; none of them reaches a
        /// member declared on the named type.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_GlyphSetCollection_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction40 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction40.Invoke(null, arg0);
            __cachedFunction40.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphSetCollection_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction41 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction41.Invoke(null, arg0, arg1);
            __cachedFunction41.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_GlyphSetCollection_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction42 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction42.Invoke(null, arg0, arg1);
            __cachedFunction42.Invoke(null);
        }

        /// <summary>
        /// Again the conversion comes first in the group, followed by equality and inequality.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_SpriteGlyphSet_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction43 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction43.Invoke(null, arg0);
            __cachedFunction43.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_SpriteGlyphSet_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // == on two nulls gives true, so __local0 holds true and is dropped when the method
            // returns.
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction44 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction44.Invoke(null, arg0, arg1);
            __cachedFunction44.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_SpriteGlyphSet_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction45 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction45.Invoke(null, arg0, arg1);
            __cachedFunction45.Invoke(null);
        }

        /// <summary>
        /// Names with an extra namespace segment, written with underscores, follow the same
        /// pattern; the segments appear only in the method name.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIControllerElementGlyph_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction46 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction46.Invoke(null, arg0);
            __cachedFunction46.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIControllerElementGlyph_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction47 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction47.Invoke(null, arg0, arg1);
            __cachedFunction47.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIControllerElementGlyph_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction48 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction48.Invoke(null, arg0, arg1);
            __cachedFunction48.Invoke(null);
        }

        /// <summary>
        /// This name also has a Base form and gets the same three stubs as the name without it.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIControllerElementGlyphBase_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction49 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction49.Invoke(null, arg0);
            __cachedFunction49.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIControllerElementGlyphBase_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction50 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction50.Invoke(null, arg0, arg1);
            __cachedFunction50.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIControllerElementGlyphBase_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction51 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction51.Invoke(null, arg0, arg1);
            __cachedFunction51.Invoke(null);
        }

        /// <summary>
        /// The last group in the class. It closes with the inequality stub and follows the same
        /// order as every group before it.
        /// </summary>
        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIDefaultControllerElementGlyphSettings_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            var __local0 = (bool)arg0;
            StaticFunctionInvoker<UnityEngine.Object, bool> __cachedFunction52 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __cachedFunction52.Invoke(null, arg0);
            __cachedFunction52.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIDefaultControllerElementGlyphSettings_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 == arg1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction53 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __cachedFunction53.Invoke(null, arg0, arg1);
            __cachedFunction53.Invoke(null);
        }

        [Preserve]
        public static void Rewired_Glyphs_UnityUI_UnityUIDefaultControllerElementGlyphSettings_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var __local0 = arg0 != arg1;
            // The final invoker follows the suffix sequence. A stub added after it would take the
            // next suffix to keep the names unique within the class.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __cachedFunction54 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The last full Invoke passes the null target and both null operands, the same as
            // every comparison stub above.
            __cachedFunction54.Invoke(null, arg0, arg1);
            __cachedFunction54.Invoke(null);
        }
    }
}
