/*
 * Keeps UnityEngine.Object's implicit bool conversion and its == and != operators present in
 * ahead-of-time builds, together with the closed StaticFunctionInvoker types that wrap them, where
 * members reached only through reflection could otherwise be stripped. Each [Preserve] method
 * touches one operator in three ways: directly on null locals, through the invoker's typed Invoke
 * call, and through an Invoke call with only a target. The methods take no input, return nothing,
 * share no state and need no call order. What matters is what their bodies reference, not what
 * they compute. Whatever the prefix in a method's name, every stub here refers only to
 * UnityEngine.Object.
 */
using UnityEngine.Scripting;
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] keeps Unity's managed code stripping from removing this method. Because the
		/// method survives, the operator and the generic invoker type named in its body survive
		/// with it.
		/// </summary>
		[Preserve]
		public static void ImprovedVoiceStopOnDismissal_op_Inequality()
		{
			// Declared as UnityEngine.Object rather than object so the comparison below binds to
			// UnityEngine.Object's overloaded operator instead of plain reference comparison; the
			// null values serve only to give the operator its operands.
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// Calls UnityEngine.Object.op_Inequality. With both operands null it returns false,
			// and the discard drops that result while keeping the call.
			_ = arg != arg2;
			// Naming StaticFunctionInvoker<Object, Object, bool> makes that exact closed generic
			// type part of the build. The type arguments follow the operator's signature: the two
			// operands first and the bool result last. The constructor argument is null; what this
			// line adds is the reference to the closed type.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Typed call shape: default(object) fills the target slot, for which a static operator
			// has no instance, and the two operands follow in type-argument order.
			invoker.Invoke(default(object), arg, arg2);
			// Second call shape, with only the null target, so the invoker's other Invoke entry
			// point is referenced as well.
			invoker.Invoke(null);
		}

		/// <summary>
		/// Implicit-bool stubs have a single operand, so they use the two-argument invoker type
		/// &lt;Object, bool&gt; instead of the three-argument one used by the equality stubs.
		/// </summary>
		[Preserve]
		public static void Locomotion_op_Implicit()
		{
			UnityEngine.Object arg = null;
			// Invokes UnityEngine.Object's implicit bool conversion, which returns false for a
			// null reference, as it also does for a destroyed object.
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The target slot is again default(object), followed by the lone operand.
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Locomotion_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// Binds to op_Equality; the same two nulls give true here, the inverse of the != stub
			// above.
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Locomotion_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Each prefix gets the same trio of Implicit, Equality and Inequality stubs. The prefix
		/// appears only in the method name, so the bodies for different prefixes are identical line
		/// for line.
		/// </summary>
		[Preserve]
		public static void NaninovelDialogueInputGate_op_Implicit()
		{
			UnityEngine.Object arg = null;
			// Same conversion as the other Implicit stubs: null in, false out, result discarded.
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelDialogueInputGate_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// Null == null on UnityEngine.Object is true, so this expression always evaluates to
			// true.
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelDialogueInputGate_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// Null != null is false; like every other comparison here, the value is discarded
			// rather than tested.
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelDialogueMonitor_op_Implicit()
		{
			UnityEngine.Object arg = null;
			// If an operator's parameter or return type changes, the invoker's type arguments must
			// change with it. Otherwise the instantiation kept in the build no longer matches the
			// operator's signature.
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelDialogueMonitor_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// UnityEngine.Object's == treats a destroyed object as equal to null, unlike plain
			// reference comparison; only the null-versus-null case is exercised here.
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelDialogueMonitor_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Every prefix uses the identical UnityEngine.Object signatures. Deleting one prefix's
		/// stubs therefore still leaves the same operators and invoker types referenced by the
		/// other stubs in this file.
		/// </summary>
		[Preserve]
		public static void NaninovelHotkeyBlocker_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelHotkeyBlocker_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelHotkeyBlocker_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// Identical to the other != stubs: the comparison result is false and goes nowhere.
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelHotkeyBlockerTest_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelHotkeyBlockerTest_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelHotkeyBlockerTest_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Adding a stub for a new prefix means copying all three bodies under [Preserve]. Without
		/// the attribute the method itself could be stripped, and its references with it.
		/// </summary>
		[Preserve]
		public static void NaninovelInputBlockerWhenActive_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelInputBlockerWhenActive_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelInputBlockerWhenActive_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelScriptStopper_op_Implicit()
		{
			UnityEngine.Object arg = null;
			// The bool produced by the conversion is false for the null local and is not used.
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelScriptStopper_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelScriptStopper_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelUIHider_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelUIHider_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// The equality result is true for the two nulls; only the reference to op_Equality
			// matters to the build.
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void NaninovelUIHider_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void RobustVoiceStop_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void RobustVoiceStop_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void RobustVoiceStop_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// Another op_Inequality reference; each != stub in the file produces false from its
			// null pair.
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ScriptPlayerInputRepair_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ScriptPlayerInputRepair_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ScriptPlayerInputRepair_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Each stub declares its own locals and invoker, so stubs can be added or removed one at a
		/// time without affecting the others.
		/// </summary>
		[Preserve]
		public static void ScriptPlayerVoiceStopExtension_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ScriptPlayerVoiceStopExtension_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ScriptPlayerVoiceStopExtension_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetupAVG_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetupAVG_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetupAVG_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetupGame_op_Implicit()
		{
			UnityEngine.Object arg = null;
			// Conversion to bool yields false here; its only role is to reference the operator
			// method.
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetupGame_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetupGame_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SimpleVoiceStop_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SimpleVoiceStop_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// op_Equality on two nulls: true, discarded.
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SimpleVoiceStop_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StageStartDialogue_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StageStartDialogue_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StageStartDialogue_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopVoiceDebugger_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			// Implicit stubs pass exactly one operand after the target, matching the single
			// non-bool type argument of the invoker.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopVoiceDebugger_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopVoiceDebugger_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopVoiceOnEveryPrint_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopVoiceOnEveryPrint_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopVoiceOnEveryPrint_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			// The operands appear in declaration order, arg then arg2; with two nulls the order
			// does not change the result of == or !=.
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StuckDialogueFixer_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StuckDialogueFixer_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StuckDialogueFixer_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void TestRestorePoint_op_Implicit()
		{
			UnityEngine.Object arg = null;
			// Same false-for-null conversion; the local exists only so the cast has a
			// UnityEngine.Object operand.
			_ = (bool)arg;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void TestRestorePoint_op_Equality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg == arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void TestRestorePoint_op_Inequality()
		{
			UnityEngine.Object arg = null;
			UnityEngine.Object arg2 = null;
			_ = arg != arg2;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg, arg2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// For this prefix the file holds only the Implicit stub; == and != stay referenced through
		/// the other prefixes' stubs.
		/// </summary>
		[Preserve]
		public static void TimelineDialogueManager_op_Implicit()
		{
			UnityEngine.Object arg = null;
			_ = (bool)arg;
			// This is the same closed <Object, bool> type that every other Implicit stub's invoker
			// uses.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(default(object), arg);
			invoker.Invoke(null);
		}
	}
}
