/*
 * Each method names a public operator on a TextMeshPro type, applies the matching
 * UnityEngine.Object operator to null locals, and builds a StaticFunctionInvoker closed over that
 * operator's parameter and result types. Every method is marked [Preserve], so Unity's code
 * stripping keeps it even though nothing in this class calls it. The bodies only reference the
 * operators and invoker shapes for ahead-of-time compilation; their results are never read. There
 * are three templates: op_Equality and op_Inequality take two UnityEngine.Object operands and
 * return bool, and op_Implicit takes one UnityEngine.Object and returns bool.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] keeps this stub through managed code stripping; without it the linker could
		/// remove the only reference to this generic invoker shape.
		/// </summary>
		[Preserve]
		public static void TMPro_TextContainer_op_Equality()
		{
			// The operands are typed as UnityEngine.Object, not as the TextMeshPro type in the
			// method name, so the comparison binds to the base class operator that every derived
			// type inherits.
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			// UnityEngine.Object overloads == so that a destroyed object compares equal to null;
			// here both sides are null, so the expression evaluates to true.
			bool b = x == y;
			// Closing the generic over (Object, Object, bool) makes this exact instantiation
			// appear in compiled code, which an ahead-of-time build needs before it can run it.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Passing null first and then the two operands references the overload that takes the
			// argument values.
			staticFunctionInvoker.Invoke(null, x, y);
			// The single-argument call references a second Invoke overload on the same closed
			// type, so both call shapes exist for this signature.
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Mirrors the equality stub but references the overloaded != operator, which the invoker
		/// needs for its own entry.
		/// </summary>
		[Preserve]
		public static void TMPro_TextContainer_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			// With both operands null, != returns false, the inverse of the equality stub's
			// result.
			bool b = x != y;
			// Same (Object, Object, bool) instantiation as the equality stubs; each operator still
			// gets its own method so each one is referenced on its own.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Template for op_Implicit: one UnityEngine.Object operand converted to bool.
		/// </summary>
		[Preserve]
		public static void TMPro_TextMeshPro_op_Implicit()
		{
			// A null UnityEngine.Object local is enough; the compiler needs only the static type
			// to pick the conversion.
			UnityEngine.Object object2 = null;
			// The implicit bool conversion is true only for a live, non-destroyed object; for this
			// null local it yields false.
			bool value = object2;
			// A two-parameter closed type (Object, bool) matches the conversion's one input and
			// one result, unlike the three-parameter shape used for the comparison operators.
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Supplies the single operand after the leading null argument, so the overload that
			// takes argument values is referenced.
			staticFunctionInvoker.Invoke(null, object2);
			// References the Invoke overload that takes only the leading argument.
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Same equality template, named for the TextMeshPro component.
		/// </summary>
		[Preserve]
		public static void TMPro_TextMeshPro_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			// Resolves to the UnityEngine.Object operator, since the locals carry no derived type.
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for the TextMeshPro component; the body is identical to the other
		/// inequality stubs.
		/// </summary>
		[Preserve]
		public static void TMPro_TextMeshPro_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			// null != null evaluates to false.
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit bool stub named for the TextMeshProUGUI component.
		/// </summary>
		[Preserve]
		public static void TMPro_TextMeshProUGUI_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			// Converts through UnityEngine.Object's bool operator; the local is null, so the value
			// is false.
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TextMeshProUGUI, using the same (Object, Object, bool) invoker
		/// shape.
		/// </summary>
		[Preserve]
		public static void TMPro_TextMeshProUGUI_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TextMeshProUGUI.
		/// </summary>
		[Preserve]
		public static void TMPro_TextMeshProUGUI_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_Asset; because the local is typed
		/// UnityEngine.Object, the base class conversion is the one referenced.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Asset_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			// The (Object, bool) invoker is the same closed type as in the other op_Implicit
			// stubs.
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_Asset.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Asset_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_Asset.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Asset_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_ColorGradient.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_ColorGradient_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_ColorGradient; a null-versus-null comparison gives true.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_ColorGradient_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_ColorGradient; a null-versus-null comparison gives false.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_ColorGradient_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_Dropdown.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Dropdown_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_Dropdown.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Dropdown_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_Dropdown.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Dropdown_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_FontAsset, following the one-operand template.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_FontAsset_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_FontAsset.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_FontAsset_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_FontAsset.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_FontAsset_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_InputField.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_InputField_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_InputField.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_InputField_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_InputField.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_InputField_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_InputValidator.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_InputValidator_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_InputValidator.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_InputValidator_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_InputValidator.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_InputValidator_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_PackageResourceImporterWindow; the body is the
		/// same one-operand template as the others.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_PackageResourceImporterWindow_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_PackageResourceImporterWindow.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_PackageResourceImporterWindow_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_PackageResourceImporterWindow.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_PackageResourceImporterWindow_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_ScrollbarEventHandler.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_ScrollbarEventHandler_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_ScrollbarEventHandler.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_ScrollbarEventHandler_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_ScrollbarEventHandler.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_ScrollbarEventHandler_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_SelectionCaret.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SelectionCaret_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_SelectionCaret.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SelectionCaret_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_SelectionCaret.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SelectionCaret_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_Settings.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Settings_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_Settings.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Settings_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_Settings.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Settings_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_SpriteAnimator.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SpriteAnimator_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_SpriteAnimator.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SpriteAnimator_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_SpriteAnimator.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SpriteAnimator_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_SpriteAsset.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SpriteAsset_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_SpriteAsset.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SpriteAsset_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_SpriteAsset.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SpriteAsset_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_StyleSheet.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_StyleSheet_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_StyleSheet.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_StyleSheet_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_StyleSheet.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_StyleSheet_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_SubMesh.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SubMesh_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_SubMesh.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SubMesh_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_SubMesh.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SubMesh_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_SubMeshUI.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SubMeshUI_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_SubMeshUI.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SubMeshUI_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_SubMeshUI.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_SubMeshUI_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Implicit conversion stub named for TMP_Text; like every op_Implicit stub here, it
		/// references the (Object, bool) invoker and both of its Invoke overloads.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Text_op_Implicit()
		{
			UnityEngine.Object object2 = null;
			bool value = object2;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, object2);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub named for TMP_Text, following the two-operand template.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Text_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			bool b = x == y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub named for TMP_Text; like the other inequality stubs, it references the
		/// (Object, Object, bool) invoker and both of its Invoke overloads.
		/// </summary>
		[Preserve]
		public static void TMPro_TMP_Text_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;
			// As in every inequality stub, two null operands make != return false under
			// UnityEngine.Object's overload.
			bool b = x != y;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticFunctionInvoker.Invoke(null, x, y);
			staticFunctionInvoker.Invoke(null);
		}
	}
}
