/*
 * Makes ahead-of-time compiled builds keep code for the UnityEngine.Object operators and for
 * closed StaticFunctionInvoker generic types built over a MethodInfo. Every stub declares null
 * UnityEngine.Object locals and applies one operator to them. It then builds an invoker over a
 * null MethodInfo and calls two Invoke overloads, so the operator, the constructor and both
 * overloads appear as direct references in compiled code. The [Preserve] attribute on the class
 * and on each stub stops Unity's managed code stripping from removing them, although nothing in
 * this file calls them. The stubs share no state and need no call order.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using System.Reflection;
    using UnityEngine.Scripting;
    using UnityEngine;
    [Preserve] public partial class AotStubs {
        /// <summary>
        /// The locals are typed as UnityEngine.Object, so this != binds to UnityEngine.Object's
        /// operator, not to anything declared on the type in the method name. Unity's comparison
        /// treats two null Objects as equal, so arg_0res is false, and the value is discarded. The
        /// invoker is closed over Object, Object and Boolean: two operands and a bool result. The
        /// cast on null fixes the argument's type to MethodInfo for overload resolution.
        /// Invoke(null, left, right) passes null as the target because the operator is static, and
        /// Invoke(null) also references the shorter overload.
        /// </summary>
        [Preserve] public static void UnityEngine_UIElements_UIDocument_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// The (System.Boolean) cast runs UnityEngine.Object's implicit bool conversion, which
        /// reports whether the object exists, so for the null src arg_0res is false. This invoker
        /// has two type arguments, one operand and the bool result, rather than the three used by
        /// the binary operators. That makes it a different closed generic type, which this stub
        /// keeps.
        /// </summary>
        [Preserve] public static void UnityEngine_UIElements_StyleSheet_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        /// <summary>
        /// Worked case: left and right are both null, and Unity's equality treats two nulls as
        /// equal, so left == right gives true. The invoker type is identical to the one in the
        /// inequality stubs, so equality and inequality stubs differ only in which operator they
        /// reference.
        /// </summary>
        [Preserve] public static void UnityEngine_UIElements_StyleSheet_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// Mirrors the equality stub above with != instead of ==. For two null operands the result
        /// is false, stored in arg_0res and unused.
        /// </summary>
        [Preserve] public static void UnityEngine_UIElements_StyleSheet_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// ThemeStyleSheet, PanelTextSettings and VisualTreeAsset repeat the implicit, equality and
        /// inequality triple. Because every operand is declared as UnityEngine.Object, all of them
        /// reference the same three operators and the same two invoker types. The differing names
        /// keep each method a distinct symbol inside the partial class.
        /// </summary>
        [Preserve] public static void UnityEngine_UIElements_ThemeStyleSheet_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_UIElements_ThemeStyleSheet_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_UIElements_ThemeStyleSheet_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// Same implicit-conversion pattern. A null src converts to false, and the single-operand
        /// invoker is built and invoked with the null target first, then with only the target.
        /// </summary>
        [Preserve] public static void UnityEngine_UIElements_PanelTextSettings_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_UIElements_PanelTextSettings_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_UIElements_PanelTextSettings_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// The null MethodInfo passed to the constructor is a typed null, not a looked-up method.
        /// Anything that needs a real MethodInfo has to obtain one elsewhere; these stubs only have
        /// to compile and stay referenced.
        /// </summary>
        [Preserve] public static void UnityEngine_UIElements_VisualTreeAsset_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_UIElements_VisualTreeAsset_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_UIElements_VisualTreeAsset_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// WheelCollider follows the same triple. Declaring a local with the named type instead
        /// would still pick UnityEngine.Object's operators unless that type declares its own. It
        /// would, however, change the invoker's type arguments, so a different closed generic type
        /// would be kept.
        /// </summary>
        [Preserve] public static void UnityEngine_WheelCollider_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        /// <summary>
        /// Both null operands make left == right true. Only the presence of the operator call and
        /// of the invoker construction matters to the compiled output.
        /// </summary>
        [Preserve] public static void UnityEngine_WheelCollider_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_WheelCollider_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// The Video types get the same three stubs each. The bodies still name only
        /// UnityEngine.Object, so nothing here depends on the Video module's own members.
        /// </summary>
        [Preserve] public static void UnityEngine_Video_VideoClip_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_Video_VideoClip_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_Video_VideoClip_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// Implicit conversion of a null Object yields false. The two-argument invoker here is the
        /// same closed type as in every other implicit stub.
        /// </summary>
        [Preserve] public static void UnityEngine_Video_VideoPlayer_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_Video_VideoPlayer_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_Video_VideoPlayer_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// WindZone repeats the pattern. The set of stubs is grouped by named type, three per name,
        /// in the order implicit, equality, inequality.
        /// </summary>
        [Preserve] public static void UnityEngine_WindZone_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_WindZone_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void UnityEngine_WindZone_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// From here the named types sit outside the UnityEngine namespaces, yet the bodies are
        /// unchanged. They compile without referencing those types at all, because only
        /// UnityEngine.Object appears in them. So renaming or removing such a type breaks none of
        /// these stubs.
        /// </summary>
        [Preserve] public static void NewPlayableAsset_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        /// <summary>
        /// With both sides null the result is true. The equality operator used is
        /// UnityEngine.Object's own, whatever NewPlayableAsset derives from.
        /// </summary>
        [Preserve] public static void NewPlayableAsset_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void NewPlayableAsset_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// P01CustomEvent gets the same triple. Implicit conversion of the null src gives false,
        /// and both Invoke calls pass null as the target because the wrapped operator is static.
        /// </summary>
        [Preserve] public static void P01CustomEvent_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void P01CustomEvent_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void P01CustomEvent_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// PlateController stubs follow the identical layout. Keeping the method name prefix equal
        /// to the type name and the suffix equal to the operator name preserves the naming scheme
        /// used throughout the class.
        /// </summary>
        [Preserve] public static void PlateController_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void PlateController_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void PlateController_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// SequentialObjectEnabler is handled like every other name here. Null in, false out for
        /// the conversion, and the single-operand invoker is referenced again.
        /// </summary>
        [Preserve] public static void SequentialObjectEnabler_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void SequentialObjectEnabler_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void SequentialObjectEnabler_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// SequentialPuzzleManager stubs add no new closed generic types. They only repeat
        /// references already made above under a distinct method name.
        /// </summary>
        [Preserve] public static void SequentialPuzzleManager_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        /// <summary>
        /// Worked case: null == null is true under Unity's equality, stored in arg_0res and unused.
        /// </summary>
        [Preserve] public static void SequentialPuzzleManager_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void SequentialPuzzleManager_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// DoorCrack gets the same three stubs. Since the class is partial, other parts may declare
        /// more members, and each method name must stay unique across all parts.
        /// </summary>
        [Preserve] public static void DoorCrack_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void DoorCrack_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void DoorCrack_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// NPCAutoPilot repeats the pattern. Its bodies reference no members of NPCAutoPilot
        /// itself, only UnityEngine.Object and StaticFunctionInvoker.
        /// </summary>
        [Preserve] public static void NPCAutoPilot_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void NPCAutoPilot_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void NPCAutoPilot_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// NPCNode stubs are built the same way. The conversion result for a null src is false.
        /// </summary>
        [Preserve] public static void NPCNode_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void NPCNode_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void NPCNode_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// NPCNodeManager follows the same triple. Adding a stub for another type means copying one
        /// of these bodies and changing only the method name.
        /// </summary>
        [Preserve] public static void NPCNodeManager_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void NPCNodeManager_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// Two null operands give false for !=. The three-argument invoker is again the closed type
        /// shared with every equality and inequality stub.
        /// </summary>
        [Preserve] public static void NPCNodeManager_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// StormController repeats the implicit, equality and inequality stubs with unchanged
        /// bodies.
        /// </summary>
        [Preserve] public static void StormController_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void StormController_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void StormController_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// RingOfFire is handled identically. The implicit stub references the conversion operator
        /// and the two-argument invoker.
        /// </summary>
        [Preserve] public static void RingOfFire_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
        [Preserve] public static void RingOfFire_op_Equality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left == right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        [Preserve] public static void RingOfFire_op_Inequality() { UnityEngine.Object left = null; UnityEngine.Object right = null; var arg_0res = left != right; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, left, right); arg_0.Invoke(null); }
        /// <summary>
        /// AppExit has only its implicit-conversion stub in this part of the class. Its body
        /// matches every other implicit stub: a null src converts to false, then the invoker is
        /// constructed and both Invoke overloads are called.
        /// </summary>
        [Preserve] public static void AppExit_op_Implicit() { UnityEngine.Object src = null; var arg_0res = (System.Boolean)src; var arg_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>((MethodInfo)null); arg_0.Invoke(null, src); arg_0.Invoke(null); }
    }
}
