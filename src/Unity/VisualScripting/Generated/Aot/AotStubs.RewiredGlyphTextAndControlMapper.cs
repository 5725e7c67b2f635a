#pragma warning disable CS0219, CS0414, CS0162
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Unity's Preserve attribute keeps this method when managed code stripping runs. A kept
		/// method also keeps the members its body references, which is how the operator and the
		/// closed invoker type below stay in the build.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIGlyphOrText_op_Implicit()
		{
			// The local is typed as UnityEngine.Object rather than the type in the method name, so
			// the cast on the next line binds to UnityEngine.Object's bool conversion. Changing
			// this declared type would change which operator gets referenced. The null initializer
			// is required because C# rejects reading a local that was never assigned.
			UnityEngine.Object obj_UnityEngine_Object = null;
			// Worked case: Unity's bool conversion returns false for null, and also for a
			// destroyed object, so this yields false. The discard assignment is what makes the
			// cast a legal statement, because a bare cast expression cannot stand alone in C#.
			_ = (bool)obj_UnityEngine_Object;

			// The type arguments mirror the conversion's shape: one UnityEngine.Object operand,
			// then the bool result. A closed generic type like this has to exist at build time to
			// be usable in an ahead-of-time build. The constructor is handed null instead of a
			// reflected method.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The first argument is the instance target, which is null because the operator is
			// static. The second is the operand, matching the invoker's single type parameter
			// before the result.
			invoker.Invoke(null, obj_UnityEngine_Object);
			// This second call shape passes only the target, so the Invoke form without operands
			// is referenced alongside the one that takes the operand.
			invoker.Invoke(null);
		}
		/// <summary>
		/// This uses the same Preserve marking, now for the equality operator. Removing the
		/// attribute would let stripping drop this method together with whatever only it
		/// references.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIGlyphOrText_op_Equality()
		{
			// Both operands are declared as UnityEngine.Object, so == resolves to Unity's
			// overloaded equality rather than plain reference comparison.
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Worked case: null == null gives true under Unity's operator, which also treats a
			// destroyed object as equal to null.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			// There are three type arguments here: the two operands in order, then the bool
			// result. This matches the binary operator's signature, just as the two-argument form
			// matched the conversion.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Both operands follow the null static target. This keeps the argument count in step
			// with the invoker's two operand type parameters.
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIGlyphOrText_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Worked case: null != null gives false, the negation of the true that the equality
			// stub produces for the same inputs.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The argument layout is identical to the equality stub; only the operator applied
			// above differs. The same closed invoker type is therefore referenced again here.
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The next three stubs repeat the conversion, equality and inequality pattern for another
		/// name. Method names differ only in the part before op_, so a new name needs fresh,
		/// distinct method names.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIGlyphOrTextTMPro_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			// This is again false for null. The operand's declared type, not the method name,
			// decides which conversion is called.
			_ = (bool)obj_UnityEngine_Object;

			// Each stub builds its own invoker instead of sharing one. Deleting one stub therefore
			// leaves the references in the other stubs intact.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIGlyphOrTextTMPro_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// This evaluates to true for two nulls. The value is thrown away, since only the
			// reference to the operator matters.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIGlyphOrTextTMPro_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Two nulls are not unequal, so this is false. The statement exists for the operator
			// reference, not for its value.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Attribute and body follow the same layout as every conversion stub in the file. A new
		/// stub should copy it exactly, including both Invoke calls.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIPlayerControllerElementGlyph_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			// Keep the Object-then-bool order. Swapping the type arguments would name a closed
			// type that no longer matches the conversion's signature.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIPlayerControllerElementGlyph_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Equality between two null UnityEngine.Object values is true. Editing either declared
			// type could bind a different == overload and stop referencing the one this stub
			// targets.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIPlayerControllerElementGlyph_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The null target is the first argument of every Invoke call in this file, which
			// matches static operators that run without an instance.
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// AotStubs is partial and, in this file, holds only static members. Other declarations of
		/// the class may add more stubs, so method names must stay unique across all of them.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIPlayerControllerElementGlyphBase_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIPlayerControllerElementGlyphBase_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// null == null again evaluates to true. The operands are UnityEngine.Object whatever
			// type the method name refers to.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUIPlayerControllerElementGlyphBase_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// The inequality of two nulls is false, mirroring the equality stub just above it.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The attribute sits on each stub rather than on the class. Each method is therefore kept
		/// by its own marking.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUITextMeshProGlyphHelper_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			// Every type is written with its full namespace. This avoids needing using directives
			// and keeps UnityEngine.Object from clashing with System.Object where both namespaces
			// are imported.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUITextMeshProGlyphHelper_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// This comparison yields true, the same as each equality stub given two nulls.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Glyphs_UnityUI_UnityUITextMeshProGlyphHelper_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// From here the names switch to a second namespace group, but the bodies keep exactly the
		/// same shape as the stubs above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ButtonInfo_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			// The invoker is created and used only inside this method; no invoker is stored in a
			// field. Nothing carries over between stubs.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ButtonInfo_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// This is the same true-for-two-nulls case. Unity's operator, not object identity,
			// decides it.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ButtonInfo_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The conversion stub for this name again pairs the cast with a one-operand invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CalibrationWindow_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CalibrationWindow_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Two null operands compare equal, so this gives true.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CalibrationWindow_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The method is public and static so it can be referenced without creating an AotStubs
		/// instance.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerExt_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerExt_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// This result is true and is discarded, as in every equality stub.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerExt_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Each name's stubs appear in the same order: conversion, then equality, then inequality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerFitter_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerFitter_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Two nulls compare equal under UnityEngine.Object's == operator, so this gives true.
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerFitter_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The conversion stub for this name is built the same way: a null cast to bool, then a
		/// one-operand invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ControlMapper_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ControlMapper_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ControlMapper_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// This gives false for two nulls, the opposite of the paired equality stub.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// These conversion, equality and inequality stubs follow the same pattern as the ones
		/// above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomButton_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomButton_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			// The binary invoker takes UnityEngine.Object twice and then bool, in the same order
			// as the operands in the comparison above.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomButton_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The conversion stub for this name is marked with Preserve, like every other method here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomSlider_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomSlider_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomSlider_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Worked case: null != null gives false.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// These three stubs cover conversion, equality and inequality for another name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomToggle_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomToggle_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			// This is the same three-argument closed type used by every equality and inequality
			// stub in the file.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_CustomToggle_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Stubs for this name also keep the operator under stripping through the Preserve marking.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputBehaviorWindow_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputBehaviorWindow_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputBehaviorWindow_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// The comparison is false for two nulls. The operand types, not the method name,
			// select the operator.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The shape is unchanged: one cast and one unary invoker, with two Invoke calls.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputFieldInfo_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputFieldInfo_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			// The invoker is constructed with null and then called with the two operands and the
			// null target.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputFieldInfo_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Stubs for another name begin here, again in conversion, equality, inequality order.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputRow_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputRow_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_InputRow_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// This gives false, since two nulls are equal under Unity's operator.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Nothing in this conversion stub differs from the others besides its method name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageData_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageData_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			// The type arguments are the two UnityEngine.Object operands followed by the bool
			// result.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageData_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The next trio targets a name that differs from the previous one only by its suffix. Both
		/// stubs still bind to UnityEngine.Object's operators.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageDataBase_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageDataBase_op_Equality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			_ = obj_UnityEngine_Object == obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageDataBase_op_Inequality()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			UnityEngine.Object obj2_UnityEngine_Object = null;
			// Two nulls are not unequal, so this yields false.
			_ = obj_UnityEngine_Object != obj2_UnityEngine_Object;

			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object, obj2_UnityEngine_Object);
			invoker.Invoke(null);
		}
		/// <summary>
		/// This is a conversion stub with the same attribute, cast and invoker layout as the
		/// earlier ones.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ScrollbarVisibilityHelper_op_Implicit()
		{
			UnityEngine.Object obj_UnityEngine_Object = null;
			_ = (bool)obj_UnityEngine_Object;

			// The one-operand invoker is called with the operand and then with the target alone,
			// as in the first stub.
			Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, obj_UnityEngine_Object);
			invoker.Invoke(null);
		}
	}
}
