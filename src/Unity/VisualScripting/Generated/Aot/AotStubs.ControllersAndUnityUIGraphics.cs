/*
 * Gives Unity's ahead-of-time build direct references to the implicit bool conversion, equality
 * and inequality operators of UnityEngine.Object, and to the matching StaticFunctionInvoker
 * generic types. A Visual Scripting graph can then reach these operators in a build with no
 * just-in-time compiler. Every method is marked Preserve so managed code stripping keeps it. Each
 * follows one pattern: declare null UnityEngine.Object locals, apply the operator directly, build
 * an invoker from a null argument, then call two of its Invoke forms. The methods share no state
 * and need no call order. The prefix in each name differs, but every body targets the same base
 * UnityEngine.Object operator.
 */
using System;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Scripting;
using Rewired;
using Naninovel;
using Naninovel.UI;
using UnityEngine.InputSystem;
using Naninovel.Commands;
using UnityEngine.Playables;





////////////////////////////////////////////////////
// AUTO-GENERATED CODE - DO NOT MODIFY BY HAND
////////////////////////////////////////////////////

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Implicit bool conversion stub listed under Events_TimerEvent. Nothing in this file calls
        /// the method, so the Preserve attribute is what keeps it through stripping.
        /// </summary>
        [Preserve]
        public static void Events_TimerEvent_op_Implicit()
        {
            // A null local is enough here. The value only needs the static type UnityEngine.Object
            // so the cast below binds to the Unity-defined conversion, and nothing depends on what
            // it holds.
            UnityEngine.Object self = null;
            // The cast calls UnityEngine.Object's implicit bool operator, which gives false for a
            // null or destroyed object. Here it yields false and res is never read, because only
            // the reference to the operator matters.
            var res = (bool)self;
            // Naming StaticFunctionInvoker with UnityEngine.Object and bool makes the
            // ahead-of-time build emit this exact closed generic type. The constructor receives
            // null, so only the type arguments matter.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Calls the Invoke overload that takes the target plus one UnityEngine.Object
            // argument, so that overload is referenced for this closed type as well.
            invoker.Invoke(null, self);
            // With the target as its only argument, this call cannot bind to the typed overload
            // used just above. It reaches a second Invoke form, so the build references both entry
            // points of the invoker.
            invoker.Invoke(null);
        }


        /// <summary>
        /// Equality stub for the same entry. The invoker here has two operand type parameters, so
        /// it is a different generic instantiation from the one in the conversion stub and needs
        /// its own reference.
        /// </summary>
        [Preserve]
        public static void Events_TimerEvent_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            // Because both locals are typed UnityEngine.Object, == binds to Unity's overloaded
            // operator rather than plain reference comparison. With a and b both null it evaluates
            // to true, and the result is dropped.
            var res = a == b;
            // The three type arguments mirror the operator's signature: two UnityEngine.Object
            // operands, then the bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Passes both operands through the typed overload, matching how a graph would call the
            // operator with two inputs.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        /// <summary>
        /// Inequality stub. It has the same closed invoker type as the equality stub, but it
        /// references the != operator, which is a separate method that stripping could otherwise
        /// remove.
        /// </summary>
        [Preserve]
        public static void Events_TimerEvent_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            // != on two null UnityEngine.Object locals evaluates to false. Like every other result
            // in this file, its value is not used.
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_BossAi gets the same three stubs. The bodies still name UnityEngine.Object,
        /// because the conversion and comparison operators are declared on that base type and every
        /// derived component inherits them unchanged.
        /// </summary>
        [Preserve]
        public static void Controllers_BossAi_op_Implicit()
        {
            UnityEngine.Object self = null;
            // This is the same conversion referenced in the Events_TimerEvent stub. Duplicate
            // references are harmless: each stub keeps the same operator alive for a different
            // entry.
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        /// <summary>
        /// Equality stub for Controllers_BossAi, identical in shape to the earlier one. Changing
        /// the operand types here would point at a different operator and no longer cover what a
        /// graph compares.
        /// </summary>
        [Preserve]
        public static void Controllers_BossAi_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_BossAi_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Controllers_KeyboardControl. It follows the same sequence: the
        /// direct operator use first, then the invoker built for the one-parameter signature.
        /// </summary>
        [Preserve]
        public static void Controllers_KeyboardControl_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_KeyboardControl_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            // Unity's overloaded equality also treats a destroyed object as equal to null. This is
            // why graphs go through this operator instead of a raw reference check.
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_KeyboardControl_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_SimpleAi stubs. If the helper or operator signatures change, every block in
        /// the file needs the same edit, since all blocks copy one pattern.
        /// </summary>
        [Preserve]
        public static void Controllers_SimpleAi_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_SimpleAi_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_SimpleAi_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            // The two-operand invoker type is used again by each equality and inequality pair
            // below. Only its closed form has to exist in the build, no matter how many methods
            // name it.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Stubs for Controllers_UI_CharacterPickController. The nested name is flattened with
        /// underscores, and the bodies are unchanged from the non-UI controllers.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_CharacterPickController_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_CharacterPickController_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_CharacterPickController_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_DoubleClickHandler stubs. They reference the same base operators as every
        /// other entry here.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_DoubleClickHandler_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_DoubleClickHandler_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_DoubleClickHandler_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_DropDownArrowController stubs. The bool conversion is the form a graph
        /// uses when it tests whether the object reference is still alive.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_DropDownArrowController_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_DropDownArrowController_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_DropDownArrowController_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_GameLoader stubs. They follow the same conversion, equality and
        /// inequality order as each other entry.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_GameLoader_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_GameLoader_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_GameLoader_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_GamePauser stubs.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_GamePauser_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_GamePauser_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_GamePauser_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_OneKeyAction stubs.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_OneKeyAction_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_OneKeyAction_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_OneKeyAction_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_OpenMainMenu stubs.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_OpenMainMenu_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_OpenMainMenu_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_OpenMainMenu_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_SlideChanger stubs.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_SlideChanger_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_SlideChanger_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_SlideChanger_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Controllers_UI_ToggleArrowController stubs.
        /// </summary>
        [Preserve]
        public static void Controllers_UI_ToggleArrowController_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_ToggleArrowController_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void Controllers_UI_ToggleArrowController_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// FixedBossRoom_EnemyTracker stubs. This prefix does not start with Controllers, yet the
        /// bodies are identical to those above.
        /// </summary>
        [Preserve]
        public static void FixedBossRoom_EnemyTracker_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void FixedBossRoom_EnemyTracker_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void FixedBossRoom_EnemyTracker_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// RuntimeResetManager_ResettableManager stubs. They use the same UnityEngine.Object
        /// operators.
        /// </summary>
        [Preserve]
        public static void RuntimeResetManager_ResettableManager_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void RuntimeResetManager_ResettableManager_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void RuntimeResetManager_ResettableManager_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// UnityEngine_UI_Button starts the built-in UI component entries. Button, Dropdown,
        /// Graphic, GraphicRaycaster and Image also get their conversion and comparisons from
        /// UnityEngine.Object, so their stubs match the project ones.
        /// </summary>
        [Preserve]
        public static void UnityEngine_UI_Button_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_Button_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            // Comparing two UI components uses the same Unity equality. A Button reference whose
            // object has been destroyed compares equal to null.
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_Button_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// UnityEngine_UI_Dropdown stubs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_UI_Dropdown_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_Dropdown_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_Dropdown_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// UnityEngine_UI_Graphic stubs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_UI_Graphic_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_Graphic_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_Graphic_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// UnityEngine_UI_GraphicRaycaster stubs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_UI_GraphicRaycaster_op_Implicit()
        {
            UnityEngine.Object self = null;
            var res = (bool)self;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_GraphicRaycaster_op_Equality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a == b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }


        [Preserve]
        public static void UnityEngine_UI_GraphicRaycaster_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;
            var res = a != b;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// UnityEngine_UI_Image has only its conversion stub in this file. Its equality and
        /// inequality stubs are not declared here, and the partial class lets other declarations
        /// add members to AotStubs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_UI_Image_op_Implicit()
        {
            // Same typed null local as in every conversion stub, so the cast binds to
            // UnityEngine.Object's bool operator.
            UnityEngine.Object self = null;
            var res = (bool)self;
            // This is the one-parameter invoker instantiation again. It closes over
            // UnityEngine.Object, not Image, because the operator's parameter is declared on the
            // base type.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, self);
            // The target-only Invoke form is the last reference in the file, matching the final
            // step of every other stub.
            invoker.Invoke(null);
        }
    }
}
