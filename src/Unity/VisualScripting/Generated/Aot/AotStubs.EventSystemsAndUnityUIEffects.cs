/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators in the build for a
 * list of UI, event-system and text component types, together with the StaticFunctionInvoker
 * generic types that wrap them. Each stub is marked Preserve so the Unity linker does not strip
 * it. Its body calls the operator directly, then builds an invoker closed over the matching
 * parameter and return types and calls it, so ahead-of-time compilation has both the operator call
 * and the closed generic type. The locals are default UnityEngine.Object values, so every operator
 * binds to UnityEngine.Object rather than to the named component type. Results are discarded, no
 * state is shared, and no call order is needed.
 */
using UnityEngine;
using UnityEngine.ResourceManagement;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using System;
using System.Reflection;
using Unity.VisualScripting;
using Unity.VisualScripting.FullSerializer;

#pragma warning disable 0219, 0618

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
        #region Types
        #region UnityEngine.UI.Text
        #region Methods
        /// <summary>
        /// Equality stub for the Text region. Text inherits the == operator from UnityEngine.Object
        /// and declares none of its own, so both operands are typed as UnityEngine.Object. The
        /// region has no op_Implicit stub, unlike most regions below.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Text_op_Equality()
		{
			// Both operands start as default, which is null for this reference type, so no live
			// object is needed to produce the reference.
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			// Worked case: with a and b both null, Unity's overloaded == yields true. The value
			// lands in eq and is never read, because only the operator call itself has to exist.
			eq = a == b;

			// The type arguments mirror the operator's signature: two UnityEngine.Object
			// parameters and a bool result. The MethodInfo is default (null), because only the
			// closed generic invoker type has to be produced here.
			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			// Passes the two operands as an argument array with a null target, since the operator
			// is static.
			i.Invoke(null, new object[] { a, b, });
			// Calls the overload that takes only the target, so that overload is referenced for
			// this closed type as well.
			i.Invoke(null);
		}


		/// <summary>
		/// Mirrors the equality stub with !=. For the two null operands the result is false, the
		/// negation of the equality case.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Text_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			// Uses the != operator declared on UnityEngine.Object, which Text inherits, so it
			// needs its own reference, separate from ==.
			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}


		#endregion
		#endregion

        #region UnityEngine.UI.Toggle
        #region Methods
		/// <summary>
		/// Conversion stub for Toggle. Toggle inherits UnityEngine.Object's implicit bool
		/// conversion, which reports whether the object exists, so the stub references that
		/// conversion with a single UnityEngine.Object operand.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Toggle_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			// Worked case: a is null, so the cast yields false. Unity's conversion also yields
			// false for a destroyed object that is not a null reference.
			exists = (bool)a;

			// Has only one type argument before bool, because the conversion takes one parameter.
			// The two-operand operators below use the three-argument form.
			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			// The argument array holds one element, matching the single parameter declared by the
			// invoker's type arguments.
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for Toggle, following the same operand, operator and invoker pattern as
		/// the Text region.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Toggle_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for Toggle. The operands are default UnityEngine.Object values, so null
		/// != null gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Toggle_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.UI.ToggleGroup
        #region Methods
		/// <summary>
		/// Conversion stub for ToggleGroup. It starts the regular three-stub pattern (conversion,
		/// equality, inequality) that every region keeps, except the Text and TextContainer
		/// regions.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_ToggleGroup_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for ToggleGroup. It binds to the inherited UnityEngine.Object operator,
		/// like every other equality stub here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_ToggleGroup_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for ToggleGroup. It references != together with the two-parameter
		/// invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_ToggleGroup_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.UI.BaseMeshEffect
        #region Methods
		/// <summary>
		/// Conversion stub for BaseMeshEffect. The operand is UnityEngine.Object, so the bool
		/// conversion referenced is the inherited one.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_BaseMeshEffect_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for BaseMeshEffect. The two null operands compare equal, and the result is
		/// discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_BaseMeshEffect_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for BaseMeshEffect. The invoker type arguments are the same as in the
		/// equality stub, because both operators share a signature.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_BaseMeshEffect_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.UI.Outline
        #region Methods
		/// <summary>
		/// Conversion stub for Outline. It uses the one-parameter invoker form with a bool result.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Outline_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for Outline. The invoker is built with a null MethodInfo and then called
		/// in both forms.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Outline_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for Outline, with the operator call first and the invoker construction
		/// after it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Outline_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.UI.PositionAsUV1
        #region Methods
		/// <summary>
		/// Conversion stub for PositionAsUV1. The cast on a default operand gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_PositionAsUV1_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for PositionAsUV1. Its operand types are UnityEngine.Object, not
		/// PositionAsUV1.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_PositionAsUV1_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for PositionAsUV1. Its invoker is closed over two UnityEngine.Object
		/// parameters and a bool return.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_PositionAsUV1_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.UI.Shadow
        #region Methods
		/// <summary>
		/// Conversion stub for Shadow. Its body is the same as the other conversion stubs,
		/// differing only in the method name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Shadow_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for Shadow. Renaming this method changes nothing in what it references,
		/// since the types come only from the body.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Shadow_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for Shadow. Its second Invoke call references the target-only overload
		/// for the two-parameter invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Shadow_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.UIElements.PanelEventHandler
        #region Methods
		/// <summary>
		/// Conversion stub for PanelEventHandler, a UIElements type whose region follows the same
		/// three-stub pattern as the UI types above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UIElements_PanelEventHandler_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for PanelEventHandler. Both operands are null, so the overloaded == yields
		/// true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UIElements_PanelEventHandler_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for PanelEventHandler. The operator and the invoker are referenced in
		/// the same method.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UIElements_PanelEventHandler_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.UIElements.PanelRaycaster
        #region Methods
		/// <summary>
		/// Conversion stub for PanelRaycaster. It references the one-argument invoker with a
		/// single-element argument array.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UIElements_PanelRaycaster_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for PanelRaycaster. Its two Invoke calls cover both overloads on the same
		/// invoker instance.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UIElements_PanelRaycaster_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for PanelRaycaster. The result of != is stored in eq and is not used
		/// afterwards.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UIElements_PanelRaycaster_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.EventSystem
        #region Methods
		/// <summary>
		/// Conversion stub for EventSystem, which opens the EventSystems regions. Those regions use
		/// the same stub pattern as the UI regions above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_EventSystem_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for EventSystem. The operator comes from UnityEngine.Object, because the
		/// operands are typed as UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_EventSystem_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for EventSystem. For the two default operands the result is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_EventSystem_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.EventTrigger
        #region Methods
		/// <summary>
		/// Conversion stub for EventTrigger. The cast reports existence, which is false for the
		/// null default.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_EventTrigger_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for EventTrigger. It uses the same three-type-argument invoker as every
		/// other equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_EventTrigger_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for EventTrigger. The argument array passes both operands in order, a
		/// then b.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_EventTrigger_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.BaseInput
        #region Methods
		/// <summary>
		/// Conversion stub for BaseInput. Here exists receives false, since a is a null reference.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseInput_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for BaseInput. A null target is passed to Invoke because the wrapped
		/// operator is static.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseInput_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for BaseInput. It keeps the != operator and its invoker type referenced
		/// side by side.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseInput_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.BaseInputModule
        #region Methods
		/// <summary>
		/// Conversion stub for BaseInputModule. It follows the one-parameter pattern used by every
		/// conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseInputModule_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for BaseInputModule. The result of == is held in eq only, which suppressed
		/// warning 0219 covers.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseInputModule_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for BaseInputModule. It is built the same way as the equality stub, with
		/// != in place of ==.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseInputModule_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.PointerInputModule
        #region Methods
		/// <summary>
		/// Conversion stub for PointerInputModule. The operand is a default UnityEngine.Object, so
		/// no instance is created.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_PointerInputModule_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for PointerInputModule. null == null evaluates to true and is discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_PointerInputModule_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for PointerInputModule. Its invoker is constructed with
		/// default(MethodInfo), as in every stub here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_PointerInputModule_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.StandaloneInputModule
        #region Methods
		/// <summary>
		/// Conversion stub for StandaloneInputModule. It references the inherited bool conversion
		/// through a UnityEngine.Object operand.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_StandaloneInputModule_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for StandaloneInputModule. Both Invoke forms are called after the direct
		/// operator use.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_StandaloneInputModule_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for StandaloneInputModule. It pairs the != call with the two-parameter
		/// invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_StandaloneInputModule_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.BaseRaycaster
        #region Methods
		/// <summary>
		/// Conversion stub for BaseRaycaster. The single-element argument array matches the
		/// conversion's one parameter.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseRaycaster_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for BaseRaycaster. Its operands are null, so the equality result is true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseRaycaster_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for BaseRaycaster. It follows the same operand, operator and invoker
		/// steps as its equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_BaseRaycaster_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.Physics2DRaycaster
        #region Methods
		/// <summary>
		/// Conversion stub for Physics2DRaycaster. The cast result false goes to exists and is
		/// discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_Physics2DRaycaster_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for Physics2DRaycaster. It references the invoker closed over
		/// UnityEngine.Object, UnityEngine.Object and bool.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_Physics2DRaycaster_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for Physics2DRaycaster. For the default operands, null != null yields
		/// false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_Physics2DRaycaster_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.PhysicsRaycaster
        #region Methods
		/// <summary>
		/// Conversion stub for PhysicsRaycaster. Its body matches the Physics2DRaycaster conversion
		/// stub apart from the name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_PhysicsRaycaster_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for PhysicsRaycaster. It calls the array overload of Invoke with both null
		/// operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_PhysicsRaycaster_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for PhysicsRaycaster. The second Invoke passes only the null target.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_PhysicsRaycaster_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region UnityEngine.EventSystems.UIBehaviour
        #region Methods
		/// <summary>
		/// Conversion stub for UIBehaviour. It references the bool conversion inherited from
		/// UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_UIBehaviour_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			exists = (bool)a;

			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		/// <summary>
		/// Equality stub for UIBehaviour. The == result for two null operands is true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_UIBehaviour_op_Equality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a == b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for UIBehaviour, the last three-stub region in the class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_EventSystems_UIBehaviour_op_Inequality()
		{
			var a = default(UnityEngine.Object);
			var b = default(UnityEngine.Object);

			bool eq;

			eq = a != b;

			var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, b, });
			i.Invoke(null);
		}

		#endregion
		#endregion

        #region TMPro.TextContainer
        #region Methods
		/// <summary>
		/// Conversion stub for TMPro TextContainer. Its region holds only this stub and no equality
		/// or inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TMPro_TextContainer_op_Implicit()
		{
			var a = default(UnityEngine.Object);

			bool exists;

			// The null default makes this cast false. Only the reference to the inherited
			// conversion matters here.
			exists = (bool)a;

			// One UnityEngine.Object parameter and a bool return, the same invoker shape as every
			// other conversion stub here.
			var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(
				default(MethodInfo));
			i.Invoke(null, new object[] { a, });
			i.Invoke(null);
		}

		#endregion
		#endregion
        #endregion

    }
}
