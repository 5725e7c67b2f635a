/*
 * Gives Unity's ahead-of-time build concrete references to the UnityEngine.Object operators and to
 * the StaticFunctionInvoker generic types that wrap them, so both stay available where code cannot
 * be generated at runtime. Each stub carries Unity's Preserve attribute, evaluates one operator
 * directly into a discard, then builds a typed invoker whose type arguments match that operator's
 * operands and bool result, and calls two of its Invoke overloads. The prefix before op_ in each
 * method name varies, but every stub works on UnityEngine.Object, so stubs for the same operator
 * produce identical instantiations. The stubs share no state and need no call order.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve stops Unity's managed code stripping from removing this method; without it the
		/// stripper may discard the method together with the operator and invoker references it
		/// holds.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void FrontBackPassive_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Both operands are statically typed UnityEngine.Object, so this binds to
			// UnityEngine.Object's overloaded != rather than a plain reference comparison; with
			// two nulls it yields false.
			_ = arg0 != arg1;
			// The type arguments are the two operand types followed by the bool return type,
			// matching the op_Inequality signature; the constructor receives null.
			var staticOperatorInvokerTyped0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The first argument is null because the operator is static and has no instance; the
			// two operands follow in declaration order.
			staticOperatorInvokerTyped0.Invoke(null, arg0, arg1);
			// With one argument this call binds to a different Invoke overload than the line
			// above, so both overloads are referenced for this closed generic type.
			staticOperatorInvokerTyped0.Invoke(null);
		}

		/// <summary>
		/// Method names are a prefix plus the CLR special names op_Implicit, op_Equality or
		/// op_Inequality; because AotStubs is partial, reusing a name with the same empty parameter
		/// list in another part of the class is a compile error.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void HealPassive_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// The cast calls UnityEngine.Object's implicit bool conversion, which yields false for
			// the null here and also for a destroyed object.
			_ = (bool)arg0;
			// Two type arguments only: the single UnityEngine.Object operand and the bool the
			// conversion returns.
			var staticOperatorInvokerTyped1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Null target for the static conversion, then its one operand.
			staticOperatorInvokerTyped1.Invoke(null, arg0);
			staticOperatorInvokerTyped1.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void HealPassive_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Binds to UnityEngine.Object's overloaded ==; for the two nulls here it yields true.
			_ = arg0 == arg1;
			// Equality and inequality have the same (Object, Object) to bool shape, so this is the
			// same closed type as the inequality invokers; deleting one stub alone still leaves
			// that instantiation referenced elsewhere in this file.
			var staticOperatorInvokerTyped2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped2.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped2.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void HealPassive_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			// Same closed type as the invoker in the FrontBackPassive inequality stub, differing
			// only in the variable name.
			var staticOperatorInvokerTyped3 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped3.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped3.Invoke(null);
		}

		/// <summary>
		/// The operand is UnityEngine.Object, not a type named by the HealthPassive prefix, so the
		/// prefix only keeps the method name distinct.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void HealthPassive_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// Same conversion as the HealPassive stub; with arg0 null the discarded result is
			// false.
			_ = (bool)arg0;
			var staticOperatorInvokerTyped4 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The numeric suffix on the invoker variable is only a name; each local is scoped to
			// its own method, so renumbering changes nothing.
			staticOperatorInvokerTyped4.Invoke(null, arg0);
			staticOperatorInvokerTyped4.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void HealthPassive_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Two nulls compared through UnityEngine.Object's == give true.
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped5 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped5.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped5.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void HealthPassive_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Two nulls compared through UnityEngine.Object's != give false, the negation of the
			// equality stub above.
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped6 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped6.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped6.Invoke(null);
		}

		/// <summary>
		/// Exercises the same implicit bool conversion as the other _op_Implicit stubs; only the
		/// method name differs.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void SpeedPassive_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			// A StaticFunctionInvoker<UnityEngine.Object, bool> instantiation matching the
			// implicit stubs above.
			var staticOperatorInvokerTyped7 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped7.Invoke(null, arg0);
			staticOperatorInvokerTyped7.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void SpeedPassive_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped8 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Static target null, then the left and right operands.
			staticOperatorInvokerTyped8.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped8.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void SpeedPassive_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped9 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Binds to the operand-taking Invoke overload; the next line references the
			// one-argument overload.
			staticOperatorInvokerTyped9.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped9.Invoke(null);
		}

		/// <summary>
		/// Keeps the implicit conversion reachable under the YieldPassive name; removing Preserve
		/// here could let the stripper drop this stub.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void YieldPassive_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// Trace: arg0 is null, so the conversion returns false and the discard drops it.
			_ = (bool)arg0;
			var staticOperatorInvokerTyped10 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped10.Invoke(null, arg0);
			staticOperatorInvokerTyped10.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void YieldPassive_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// A == call on UnityEngine.Object, which compares by the engine object as well as by
			// reference, so a destroyed object also equals null.
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped11 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped11.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped11.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void YieldPassive_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped12 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped12.Invoke(null, arg0, arg1);
			// The one-argument Invoke supplies only the target.
			staticOperatorInvokerTyped12.Invoke(null);
		}

		/// <summary>
		/// The AnimatorSoundExample stubs repeat the three operator shapes with UnityEngine.Object
		/// operands.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void AnimatorSoundExample_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			// Same two-type-argument invoker as in every other implicit stub in this file.
			var staticOperatorInvokerTyped13 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped13.Invoke(null, arg0);
			staticOperatorInvokerTyped13.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AnimatorSoundExample_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Yields true for the two nulls, as in the other equality stubs.
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped14 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped14.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped14.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AnimatorSoundExample_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			// Three type arguments: left operand, right operand, bool result.
			var staticOperatorInvokerTyped15 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped15.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped15.Invoke(null);
		}

		/// <summary>
		/// Another implicit-conversion stub; the AnimatorSoundTrigger prefix does not change the
		/// operand type.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void AnimatorSoundTrigger_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			var staticOperatorInvokerTyped16 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Null target and the single operand, matching the two-type-argument instantiation.
			staticOperatorInvokerTyped16.Invoke(null, arg0);
			staticOperatorInvokerTyped16.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AnimatorSoundTrigger_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped17 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Passes both operands after the null static target.
			staticOperatorInvokerTyped17.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped17.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AnimatorSoundTrigger_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped18 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped18.Invoke(null, arg0, arg1);
			// References the one-argument overload for this closed type.
			staticOperatorInvokerTyped18.Invoke(null);
		}

		/// <summary>
		/// The AudioDuckingManager stubs follow the same three-operator pattern.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioDuckingManager_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// UnityEngine.Object's bool conversion; null gives false.
			_ = (bool)arg0;
			var staticOperatorInvokerTyped19 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped19.Invoke(null, arg0);
			staticOperatorInvokerTyped19.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioDuckingManager_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped20 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Static invocation with both operands after a null target.
			staticOperatorInvokerTyped20.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped20.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioDuckingManager_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped21 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped21.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped21.Invoke(null);
		}

		/// <summary>
		/// Stub set for the AudioDuckingPlayer name, still on UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioDuckingPlayer_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// Converts the null arg0 to false through UnityEngine.Object's implicit operator.
			_ = (bool)arg0;
			var staticOperatorInvokerTyped22 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped22.Invoke(null, arg0);
			staticOperatorInvokerTyped22.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioDuckingPlayer_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Overloaded == on two nulls gives true.
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped23 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped23.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped23.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioDuckingPlayer_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Overloaded != on two nulls gives false.
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped24 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped24.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped24.Invoke(null);
		}

		/// <summary>
		/// The AudioGroupController stubs repeat the same shapes under another prefix.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioGroupController_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			// Matches the Object-to-bool conversion signature.
			var staticOperatorInvokerTyped25 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped25.Invoke(null, arg0);
			staticOperatorInvokerTyped25.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioGroupController_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			// Same closed type as every equality and inequality invoker in this file.
			var staticOperatorInvokerTyped26 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped26.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped26.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioGroupController_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped27 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped27.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped27.Invoke(null);
		}

		/// <summary>
		/// The AudioGroupControllerExample name shares the AudioGroupController prefix but is a
		/// separate method, so both sets compile side by side.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioGroupControllerExample_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			var staticOperatorInvokerTyped28 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Null static target, then the operand.
			staticOperatorInvokerTyped28.Invoke(null, arg0);
			staticOperatorInvokerTyped28.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioGroupControllerExample_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped29 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped29.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped29.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioGroupControllerExample_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Inequality on two nulls evaluates to false.
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped30 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped30.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped30.Invoke(null);
		}

		/// <summary>
		/// The AudioSettingsSync stubs again reference UnityEngine.Object's operators.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioSettingsSync_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// Null converts to false.
			_ = (bool)arg0;
			var staticOperatorInvokerTyped31 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped31.Invoke(null, arg0);
			staticOperatorInvokerTyped31.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioSettingsSync_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			// Two operand type arguments plus the bool return type.
			var staticOperatorInvokerTyped32 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped32.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped32.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void AudioSettingsSync_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped33 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped33.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped33.Invoke(null);
		}

		/// <summary>
		/// The BGMController prefix keeps this set of names distinct; the operand type is
		/// unchanged.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void BGMController_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			// Two-type-argument invoker for the conversion.
			var staticOperatorInvokerTyped34 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped34.Invoke(null, arg0);
			staticOperatorInvokerTyped34.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void BGMController_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// True for two nulls under UnityEngine.Object's ==.
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped35 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped35.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped35.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void BGMController_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped36 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped36.Invoke(null, arg0, arg1);
			// The one-argument Invoke overload for the (Object, Object) to bool instantiation.
			staticOperatorInvokerTyped36.Invoke(null);
		}

		/// <summary>
		/// The SimpleSoundPlayer stubs follow the same pattern.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void SimpleSoundPlayer_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			var staticOperatorInvokerTyped37 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Null target and the lone operand.
			staticOperatorInvokerTyped37.Invoke(null, arg0);
			staticOperatorInvokerTyped37.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void SimpleSoundPlayer_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped38 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped38.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped38.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void SimpleSoundPlayer_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// False for two nulls under the != overload.
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped39 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped39.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped39.Invoke(null);
		}

		/// <summary>
		/// The SoundManager stubs reference the same operators again.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void SoundManager_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			var staticOperatorInvokerTyped40 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Static target null, then the operand.
			staticOperatorInvokerTyped40.Invoke(null, arg0);
			staticOperatorInvokerTyped40.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void SoundManager_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped41 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Null target followed by both operands.
			staticOperatorInvokerTyped41.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped41.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void SoundManager_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped42 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped42.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped42.Invoke(null);
		}

		/// <summary>
		/// The UISoundController stubs repeat the same three operator shapes.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UISoundController_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// Trace: null arg0 gives false, which the discard drops.
			_ = (bool)arg0;
			var staticOperatorInvokerTyped43 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped43.Invoke(null, arg0);
			staticOperatorInvokerTyped43.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void UISoundController_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped44 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Static invocation with the two operands.
			staticOperatorInvokerTyped44.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped44.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void UISoundController_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped45 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped45.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped45.Invoke(null);
		}

		/// <summary>
		/// The CustomButtonSound stubs also work on UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void CustomButtonSound_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			var staticOperatorInvokerTyped46 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Null static target and the single operand.
			staticOperatorInvokerTyped46.Invoke(null, arg0);
			staticOperatorInvokerTyped46.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void CustomButtonSound_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Two nulls compare equal under the overload.
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped47 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped47.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped47.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void CustomButtonSound_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped48 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped48.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped48.Invoke(null);
		}

		/// <summary>
		/// The VolumeSettingsTester stubs repeat the implicit, equality and inequality shapes.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void VolumeSettingsTester_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			var staticOperatorInvokerTyped49 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Operand-taking Invoke overload for the conversion invoker.
			staticOperatorInvokerTyped49.Invoke(null, arg0);
			staticOperatorInvokerTyped49.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void VolumeSettingsTester_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped50 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped50.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped50.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void VolumeSettingsTester_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// Inequality of two nulls is false.
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped51 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped51.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped51.Invoke(null);
		}

		/// <summary>
		/// The VolumeTestHelper stubs use the same operand type as every other stub here.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void VolumeTestHelper_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			var staticOperatorInvokerTyped52 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Null target and the one operand.
			staticOperatorInvokerTyped52.Invoke(null, arg0);
			staticOperatorInvokerTyped52.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void VolumeTestHelper_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped53 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped53.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped53.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void VolumeTestHelper_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			// Same closed type as the other (Object, Object) to bool invokers.
			var staticOperatorInvokerTyped54 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped54.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped54.Invoke(null);
		}

		/// <summary>
		/// The FormationSpawnManager stubs continue the pattern under a name outside the audio
		/// group.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void FormationSpawnManager_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			// Null converts to false.
			_ = (bool)arg0;
			var staticOperatorInvokerTyped55 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped55.Invoke(null, arg0);
			staticOperatorInvokerTyped55.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void FormationSpawnManager_op_Equality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			// True for two nulls.
			_ = arg0 == arg1;
			var staticOperatorInvokerTyped56 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped56.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped56.Invoke(null);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void FormationSpawnManager_op_Inequality()
		{
			UnityEngine.Object arg0 = null; // placeholder
			UnityEngine.Object arg1 = null; // placeholder
			_ = arg0 != arg1;
			var staticOperatorInvokerTyped57 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped57.Invoke(null, arg0, arg1);
			staticOperatorInvokerTyped57.Invoke(null);
		}

		/// <summary>
		/// Spawner1 has only this implicit-conversion stub in this file.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Spawner1_op_Implicit()
		{
			UnityEngine.Object arg0 = null; // placeholder
			_ = (bool)arg0;
			// Builds the same StaticFunctionInvoker<UnityEngine.Object, bool> type as every
			// implicit stub above.
			var staticOperatorInvokerTyped58 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			staticOperatorInvokerTyped58.Invoke(null, arg0);
			// One-argument overload; deleting this stub alone still leaves the instantiation
			// referenced by the other implicit stubs.
			staticOperatorInvokerTyped58.Invoke(null);
		}
	}
}
