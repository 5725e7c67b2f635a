/*
 * Keeps the UnityEngine.Object operators ==, != and the implicit bool conversion reachable for
 * ahead-of-time builds, once per component named in the method names. Each stub is marked
 * [Preserve] so Unity's managed code stripping keeps it. Each one evaluates the operator directly,
 * then builds a Unity Visual Scripting StaticFunctionInvoker closed over the operator's parameter
 * and return types, so those generic instantiations appear in compiled code. The stubs take no
 * input, return nothing, share no state and need no call order. Only the types and calls they name
 * matter, not the values they compute.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;
    using global::System.Runtime.CompilerServices;
    using UnityEngine;
    using UnityEngine.Scripting;
    using global::Unity.VisualScripting;
    using global::UnityEngine.SceneManagement;

    public partial class AotStubs
    {
        /// <summary>
        /// [Preserve], from UnityEngine.Scripting, keeps a method through managed code stripping
        /// even when nothing calls it. Every stub in this class carries it. Without it, the
        /// stripper could drop the stub along with the operator and invoker references it holds.
        /// </summary>
        [Preserve]
        public static void AdvancedBossPattern_op_Equality()
        {
            // Operands are typed UnityEngine.Object rather than the component in the method name,
            // so overload resolution picks the operator declared on UnityEngine.Object. Default
            // leaves both references null, and nothing is allocated.
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            // A bare comparison is not a valid C# statement, so the result goes to the discard.
            // Traced: under Unity's equality, null == null gives true, and that value is dropped.
            _ = left == right;
            // Type arguments follow the operator's shape, parameters first and result last: two
            // UnityEngine.Object operands returning bool. The constructor gets null rather than a
            // method; what this line contributes is the closed generic type it names.
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both Invoke overloads are called, one passing the two operands and one passing only
            // the leading null, so each overload of this closed type is referenced. Neither result
            // is kept.
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// The inequality stub repeats the equality layout with !=. Unity defines != as the
        /// negation of its ==, so for the two null operands here it yields false.
        /// </summary>
        [Preserve]
        public static void AdvancedBossPattern_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            // The invoker's type arguments are the same as in the equality stub, because != on
            // UnityEngine.Object has the same signature as ==.
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// op_Implicit is the CLR name for an implicit conversion operator. On UnityEngine.Object
        /// it converts to bool, so this stub works on one operand instead of two.
        /// </summary>
        [Preserve]
        public static void AdvancedBossStateMachine_op_Implicit()
        {
            UnityEngine.Object value = default;
            // The cast invokes UnityEngine.Object's bool conversion. That returns false for a null
            // reference, as here, and also for a destroyed object whose C# reference is still set.
            // A live object gives true.
            _ = (bool)value;
            // With one operand, the invoker is closed over two type arguments: the
            // UnityEngine.Object input and the bool result.
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // As in the binary stubs, both the argument-taking and the argument-free Invoke
            // overloads are referenced, and their results are discarded.
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// AdvancedBossStateMachine has all three operator stubs, while AdvancedBossPattern above
        /// has only == and !=. From AdvancedBossStateMachine down, each component name is followed
        /// by its Implicit, Equality and Inequality stubs in that order.
        /// </summary>
        [Preserve]
        public static void AdvancedBossStateMachine_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void AdvancedBossStateMachine_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Each method name is the component name, an underscore, then the CLR operator name. When
        /// the list is extended, keeping that form shows at a glance which of the three operators a
        /// component still lacks.
        /// </summary>
        [Preserve]
        public static void AnimSoundPlayer_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Worked case for equality: with left null and right a live component, Unity's == gives
        /// false. Once that component is destroyed, the same comparison gives true, because Unity
        /// treats destroyed objects as equal to null.
        /// </summary>
        [Preserve]
        public static void AnimSoundPlayer_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Worked case for inequality: the same live-versus-null pair gives true, and after the
        /// component is destroyed it gives false, the opposite of the equality result.
        /// </summary>
        [Preserve]
        public static void AnimSoundPlayer_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// HorizontalDashPattern and the two dash variants below each get the same three stubs. No
        /// stub shares state with another, so their order in the file has no effect on behavior.
        /// </summary>
        [Preserve]
        public static void HorizontalDashPattern_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Nothing in this body uses the HorizontalDashPattern type; the name only records which
        /// component the stub is kept for.
        /// </summary>
        [Preserve]
        public static void HorizontalDashPattern_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void HorizontalDashPattern_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// The grenades variant's implicit stub has the same body as every other implicit stub
        /// here: one null UnityEngine.Object cast to bool, giving false.
        /// </summary>
        [Preserve]
        public static void HorizontalDashWithGrenadesPattern_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Both locals come from default, so this comparison is null == null each time the stub
        /// runs and evaluates to true.
        /// </summary>
        [Preserve]
        public static void HorizontalDashWithGrenadesPattern_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void HorizontalDashWithGrenadesPattern_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// The vertical variant's implicit stub again sees a null operand, so its cast yields false
        /// whenever it runs.
        /// </summary>
        [Preserve]
        public static void HorizontalDashWithVerticalPattern_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void HorizontalDashWithVerticalPattern_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Inequality on two nulls gives false, the opposite of the equality stub just above for
        /// the same inputs.
        /// </summary>
        [Preserve]
        public static void HorizontalDashWithVerticalPattern_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// IncrementExplosion uses the same three-stub layout. The stubs take no parameters, so the
        /// only values reaching the operators are the null locals set inside each body.
        /// </summary>
        [Preserve]
        public static void IncrementExplosion_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void IncrementExplosion_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void IncrementExplosion_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Because the locals are plain UnityEngine.Object variables left at null, these stubs
        /// create, find and destroy no Unity object.
        /// </summary>
        [Preserve]
        public static void OneDirectionMovement_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void OneDirectionMovement_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void OneDirectionMovement_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Worked case for the bool conversion: a RandomParabolicBarrage that is live converts to
        /// true. After it is destroyed, the same reference converts to false even though it is not
        /// C# null.
        /// </summary>
        [Preserve]
        public static void RandomParabolicBarrage_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void RandomParabolicBarrage_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void RandomParabolicBarrage_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// SmashParabolicBarrage gets the same three stubs. Its conversion stub, like the others,
        /// passes one null operand and discards the false result.
        /// </summary>
        [Preserve]
        public static void SmashParabolicBarrage_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void SmashParabolicBarrage_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void SmashParabolicBarrage_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// BossController begins the run of boss-level components. Each stub repeats the same body,
        /// and none calls another stub or any member of the type it is named for.
        /// </summary>
        [Preserve]
        public static void BossController_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// Equality on UnityEngine.Object compares object identity once both sides are live, so two
        /// distinct live BossController instances would give false here. Both operands in this stub
        /// are null, giving true.
        /// </summary>
        [Preserve]
        public static void BossController_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossController_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// The conversion stub for BossDeathController passes a null operand; a destroyed
        /// controller passed in its place would also give false.
        /// </summary>
        [Preserve]
        public static void BossDeathController_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossDeathController_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// With both operands null, != returns false for BossDeathController just as it does for
        /// every other component in this class.
        /// </summary>
        [Preserve]
        public static void BossDeathController_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// BossFightSetup stubs follow the same order: conversion, then equality, then inequality.
        /// </summary>
        [Preserve]
        public static void BossFightSetup_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossFightSetup_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossFightSetup_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// BossFloatingMovement is covered exactly like the components above; its stubs resolve to
        /// the same UnityEngine.Object operators.
        /// </summary>
        [Preserve]
        public static void BossFloatingMovement_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossFloatingMovement_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossFloatingMovement_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// BossPattern gets all three stubs, whereas AdvancedBossPattern at the top of the class
        /// has only the two comparison stubs.
        /// </summary>
        [Preserve]
        public static void BossPattern_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossPattern_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossPattern_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// These stubs refer to BossControllerEditor only by name. The operators used are
        /// UnityEngine.Object's, exactly as for the other components.
        /// </summary>
        [Preserve]
        public static void BossControllerEditor_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossControllerEditor_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossControllerEditor_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// BossPhaseMonitor's stubs have no branches, so running one executes every line of its
        /// body in order.
        /// </summary>
        [Preserve]
        public static void BossPhaseMonitor_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossPhaseMonitor_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossPhaseMonitor_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// BossPhaseObjectsActivator has the same three stubs. The invoker built in each has the
        /// same closed type as in every other stub of the same operator kind.
        /// </summary>
        [Preserve]
        public static void BossPhaseObjectsActivator_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossPhaseObjectsActivator_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossPhaseObjectsActivator_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// BossRootInitializer's conversion stub: a null operand, false from the cast, then both
        /// Invoke overloads of the two-argument invoker.
        /// </summary>
        [Preserve]
        public static void BossRootInitializer_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossRootInitializer_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void BossRootInitializer_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// AvoidanceMovement closes the list with the same three stubs. A new component added after
        /// it would need its own conversion, equality and inequality stubs in the same order to
        /// match the layout.
        /// </summary>
        [Preserve]
        public static void AvoidanceMovement_op_Implicit()
        {
            UnityEngine.Object value = default;
            _ = (bool)value;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, value); staticInvoker.Invoke(null);
        }
        [Preserve]
        public static void AvoidanceMovement_op_Equality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left == right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
        /// <summary>
        /// The last stub checks != on two nulls, giving false, then references both Invoke
        /// overloads of the three-type-argument invoker, like each inequality stub before it.
        /// </summary>
        [Preserve]
        public static void AvoidanceMovement_op_Inequality()
        {
            UnityEngine.Object left = default;
            UnityEngine.Object right = default;
            _ = left != right;
            var staticInvoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            staticInvoker.Invoke(null, left, right); staticInvoker.Invoke(null);
        }
    }
}
