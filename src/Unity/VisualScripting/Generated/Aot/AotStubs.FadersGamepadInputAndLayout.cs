/*
 * Keeps UnityEngine.Object's implicit conversion to bool and its == and != operators referenced in
 * code, along with the closed StaticFunctionInvoker types that wrap them, so an ahead-of-time
 * build has code for them. Every method is marked Preserve, so Unity's managed code stripping
 * keeps it even though nothing in this file calls it. Each method builds default operands and
 * applies one operator directly. It then constructs one invoker whose type arguments mirror that
 * operator's signature and calls both of its Invoke overloads. The class is partial, and the
 * methods share no state and need no call order.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// This stub references only the != operator. Its operands are declared as
        /// UnityEngine.Object, so the operator reached is UnityEngine.Object's own, whatever the
        /// prefix in the method name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CallDim_op_Inequality()
        {
            // Both operands are default(UnityEngine.Object), which is a null reference.
            // UnityEngine.Object's != treats two nulls as equal, so res is false. The invoker's
            // type arguments are the two operand types followed by the bool result.
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Each name prefix from here on gets a trio of stubs: the implicit conversion, equality,
        /// then inequality. The suffixes match the operators' metadata names op_Implicit,
        /// op_Equality and op_Inequality.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasGroupAlphaController_op_Implicit()
        {
            // cc is a null reference, so the (bool) conversion yields false; Unity's conversion
            // returns true only for a live object. Invoke(null, cc) puts null in the target slot,
            // since a static operator has no instance, and then passes the single operand.
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        /// <summary>
        /// With both operands null, lhs == rhs evaluates to true. UnityEngine.Object's == also
        /// counts a destroyed object as equal to null.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasGroupAlphaController_op_Equality()
        {
            // The second call, inv.Invoke(null), uses the overload that takes only the target.
            // That way both Invoke overloads of the two-operand invoker are referenced, not just
            // the one taking explicit arguments.
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CanvasGroupAlphaController_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// The operand type is fixed at UnityEngine.Object in every stub. Changing it in one stub
        /// changes which closed StaticFunctionInvoker type that stub references, and with it which
        /// instantiation is kept.
        /// </summary>
        [UnityEngine.Scripting.Preserve] 
        public static void CanvasGroupFader_op_Implicit()
        {
            // The direct cast and the invoker are both needed. The cast references the conversion
            // operator itself, and the invoker references the generic type closed over the
            // conversion's signature.
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CanvasGroupFader_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CanvasGroupFader_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// The stubs run independently and none reads another's result. Removing or reordering one
        /// drops or moves only its own operator and invoker references.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CanvasRenderSetup_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CanvasRenderSetup_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CanvasRenderSetup_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Implicit stubs use StaticFunctionInvoker&lt;Object, bool&gt;, with one parameter type
        /// before the result. Equality and inequality stubs use the two-parameter form. These are
        /// the only two closed invoker types referenced here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CharacterObjectManager_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CharacterObjectManager_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CharacterObjectManager_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Traced for this trio with null operands: (bool)cc is false, lhs == rhs is true and lhs
        /// != rhs is false. These are the same values every other trio produces.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CharacterSelectUI_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CharacterSelectUI_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CharacterSelectUI_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Preserve sits on each stub individually. A stub added without it could be removed by
        /// managed code stripping, and its operator and invoker references would go with it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Cop_op_Implicit()
        {
            // The first Invoke call passes as many arguments after the null target as the invoker
            // has parameter types: one for the conversion here, two in the equality and inequality
            // stubs.
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Cop_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Cop_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// The cast, == and != are all resolved from the declared type UnityEngine.Object at
        /// compile time. C# chooses user-defined operators by static type, so a derived object at
        /// runtime would still go through these operators.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CursorSwitcher_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CursorSwitcher_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void CursorSwitcher_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// All statements of a stub sit on one line, and their order follows data flow. Operands
        /// are declared first because both the direct operator call and the first Invoke call read
        /// them.
        /// </summary>
        [UnityEngine.Scripting.Preserve] 
        public static void DimController_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DimController_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DimController_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// default(UnityEngine.Object) is null, so these stubs only ever evaluate the operators on
        /// null operands. Their results never depend on any object in a scene.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DisableIfNoGamepad_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DisableIfNoGamepad_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DisableIfNoGamepad_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// != on UnityEngine.Object is a separate operator from ==, so it has its own stub and its
        /// own reference. Keeping only the equality stub would leave op_Inequality unreferenced.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DropdownScrollRectGamepadNavigator_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DropdownScrollRectGamepadNavigator_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DropdownScrollRectGamepadNavigator_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// The (bool) cast compiles to a call of UnityEngine.Object's user-defined implicit
        /// operator. That is why the conversion stub needs no method call written out to reference
        /// it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DynamicHorizontalLayoutGroup_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DynamicHorizontalLayoutGroup_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void DynamicHorizontalLayoutGroup_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Both invoker flavours are constructed with null as their only constructor argument.
        /// Every stub passes that same argument, so the trios differ only in the operator and
        /// invoker type they reference.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ExplicitOrderButtonNavigation_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ExplicitOrderButtonNavigation_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ExplicitOrderButtonNavigation_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Adding another type's trio means copying all three stubs with Preserve and the same two
        /// invoker shapes. Leaving one out keeps that operator or overload from being referenced by
        /// the new trio.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FadeManager_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void FadeManager_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void FadeManager_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Equality on two null operands: lhs == rhs gives true, and the matching inverse in the
        /// next-but-one stub gives false. The pair stays consistent because != is the negation of
        /// == for UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void HotkeyToggle_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void HotkeyToggle_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void HotkeyToggle_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// As with every conversion stub, the one-operand invoker is built over the exact signature
        /// Object to bool. A stub using a different result type would reference a different closed
        /// invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void ImageVisibilityByTMPText_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ImageVisibilityByTMPText_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void ImageVisibilityByTMPText_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// The second Invoke call supplies no operand, only the target. It exists to reference that
        /// overload, so dropping it would leave the argument-less form unreferenced by this stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve] 
        public static void InputMethodImageSwitcher_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void InputMethodImageSwitcher_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void InputMethodImageSwitcher_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// This trio repeats the shared pattern unchanged. The operands stay null, the direct
        /// operators run first, and the two Invoke calls follow in the same order as everywhere
        /// else.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LayoutGroupRefreshOnTextChange_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void LayoutGroupRefreshOnTextChange_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void LayoutGroupRefreshOnTextChange_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Like each trio, these stubs touch no fields and keep no state between calls. They can
        /// run in any order and any number of times with identical results.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LocaleSyncManager_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void LocaleSyncManager_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void LocaleSyncManager_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// Inequality of two nulls traces to false here as well, because UnityEngine.Object's !=
        /// returns the negation of its == result, which is true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LocalizeStringEventChanger_op_Implicit()
        {
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void LocalizeStringEventChanger_op_Equality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs == rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        [UnityEngine.Scripting.Preserve]
        public static void LocalizeStringEventChanger_op_Inequality()
        {
            var lhs = default(UnityEngine.Object); var rhs = default(UnityEngine.Object); var res = lhs != rhs; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); inv.Invoke(null, lhs, rhs); inv.Invoke(null);
        }

        /// <summary>
        /// This last stub covers only the implicit conversion for its prefix. Like the first stub,
        /// it stands outside the three-stub trio pattern and still references the one-operand
        /// invoker and both Invoke overloads.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MaxFrameRate_op_Implicit()
        {
            // Traced with cc null: the conversion yields false. inv.Invoke(null, cc) then passes
            // the null target and the one operand, and inv.Invoke(null) passes the target alone.
            var cc = (UnityEngine.Object) default; var res = (bool) cc; var inv = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null); inv.Invoke(null, cc); inv.Invoke(null);
        }
    }
}
