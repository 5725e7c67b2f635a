/*
 * Keeps UnityEngine.Object's ==, != and bool-conversion operators, and StaticFunctionInvoker types
 * built over them, referenced from methods marked Preserve, so a stripped ahead-of-time build
 * retains them. Every method follows one of three fixed shapes. It declares default, hence null,
 * UnityEngine.Object locals and applies ==, != or the bool conversion to them into a local result.
 * It then builds a StaticFunctionInvoker whose type arguments mirror that operator's signature and
 * calls Invoke twice. Only the name prefix varies, so methods of one shape have the same effect.
 * No state is shared between methods and no call order is required.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using System;
    using System.Runtime;
    using System.Collections;
    using System.Collections.Generic;
    using IEnumerable = System.Collections.IEnumerable;
    using Object = UnityEngine.Object;
    using UnityObject = UnityEngine.Object;

	public partial class AotStubs
	{
		/// <summary>
		/// Preserve tells Unity's linker not to strip this method from a stripped build. That in
		/// turn keeps everything the body references: here the != operator of UnityEngine.Object
		/// and the invoker type built below.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SpawnOverrideManager_op_Inequality()
		{
			// result only receives the operator's value. Declaring it as bool pins the operator
			// overload to the one returning bool.
			bool result;
			// default for a reference type is null, so both operands start as null and no scene
			// object or asset has to exist for the body to compile.
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			// With both operands null, UnityEngine.Object's != yields false. This operator also
			// treats a destroyed object as equal to null, unlike a plain System.Object reference
			// comparison.
			result = instance0 != arg0;
			// Object here is the file's alias for UnityEngine.Object, not System.Object. The type
			// arguments read as two UnityEngine.Object parameters and a bool return, matching the
			// != operator above, and the constructor is passed null.
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			// This call passes a leading null followed by both operands, so the argument count
			// lines up with the invoker's two-parameter arity.
			invoker0.Invoke(null, instance0, arg0);
			// A second call with only the leading null references the shorter Invoke call shape,
			// so that form is kept in the build as well.
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Preserve here anchors the bool conversion rather than a comparison. TimerBasedSpawner
		/// appears only in the method name; the body works on UnityEngine.Object alone.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TimerBasedSpawner_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			// Casting a UnityEngine.Object to bool invokes its implicit conversion, which is true
			// only for an existing, non-destroyed object. For the null default here it yields
			// false.
			result = (bool)instance0;
			// Two type arguments, one UnityEngine.Object parameter and a bool return, mirror the
			// conversion's single-operand signature, unlike the three-argument invoker used for ==
			// and !=.
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			// Only one operand follows the leading null, since the conversion takes a single
			// UnityEngine.Object.
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void TimerBasedSpawner_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			// With both operands null, == yields true, the mirror of the != case: under Unity's
			// operator two null or destroyed objects compare equal.
			result = instance0 == arg0;
			// The same three type arguments as the != invoker. One constructed generic type serves
			// every comparison method in this file, and each method constructs its own instance of
			// it.
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// This has the same effect as SpawnOverrideManager_op_Inequality: both keep
		/// UnityEngine.Object's != and the same invoker type, so deleting one of them alone still
		/// leaves both referenced.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TimerBasedSpawner_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The EnemyStats trio repeats the conversion, equality and inequality shapes in that
		/// order. Every later prefix keeps that order, and LastEnemies carries only the conversion.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyStats_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			// For the default instance0 the cast yields false. A destroyed object would also yield
			// false, which is what separates this check from a null test on a System.Object
			// reference.
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnemyStats_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnemyStats_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Adding another prefixed stub means copying these three bodies unchanged. Only the method
		/// name differs between prefixes; the locals, operators and invoker types stay the same.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyStatsWithChildRenderer_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			// This is the same single-operand conversion as above. The ChildRenderer part of the
			// name plays no role in the body.
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnemyStatsWithChildRenderer_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnemyStatsWithChildRenderer_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// As with the other prefixes, no FixedBossRoom type is referenced in these bodies.
		/// Renaming or removing that type elsewhere therefore does not affect whether this method
		/// compiles.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FixedBossRoom_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void FixedBossRoom_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			// null == null under Unity's operator is true, so result ends up true here whatever
			// the prefix.
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void FixedBossRoom_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			// null != null gives false, the same outcome as every other inequality stub in the
			// file.
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The FollowChild methods again keep only UnityEngine.Object members alive. The prefix
		/// names the group but does not select a different operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FollowChild_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void FollowChild_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void FollowChild_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// KillObjectOnDestroy's trio follows the fixed order: conversion first, then equality,
		/// then inequality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void KillObjectOnDestroy_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void KillObjectOnDestroy_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void KillObjectOnDestroy_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The conversion, equality and inequality bodies under this prefix match the EnemyStats
		/// trio line for line.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void OrbitingRingAttackPattern_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void OrbitingRingAttackPattern_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			// invoker0 is a local and nothing stores it in a field, so each method leaves no state
			// behind after it returns.
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void OrbitingRingAttackPattern_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The Pack trio begins here; PackLeader below is a separate prefix with its own three
		/// methods.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Pack_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Pack_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Pack_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// PackLeader repeats the same three shapes. Sharing a word with Pack links nothing between
		/// the two groups in this code.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void PackLeader_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void PackLeader_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void PackLeader_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// EnemyScaler's three methods reference the same operator and invoker pairs as every
		/// earlier trio.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyScaler_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnemyScaler_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnemyScaler_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The ScalerDebugMonitor trio keeps the same UnityEngine.Object conversion and comparisons
		/// as the groups above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ScalerDebugMonitor_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void ScalerDebugMonitor_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void ScalerDebugMonitor_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The Editor suffix changes nothing here: the body references no editor API, only runtime
		/// UnityEngine.Object operators and the invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ScalerDebugMonitorEditor_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void ScalerDebugMonitorEditor_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void ScalerDebugMonitorEditor_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// TimeEnemyScaler and WaveEnemyScaler below share a body shape with EnemyScaler, differing
		/// only in their prefixes.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TimeEnemyScaler_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void TimeEnemyScaler_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void TimeEnemyScaler_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// WaveEnemyScaler's conversion stub yields false for its null default, as every conversion
		/// stub in this file does.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void WaveEnemyScaler_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void WaveEnemyScaler_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void WaveEnemyScaler_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// ScreenBoundaryFailSafe keeps the three shapes. No screen or boundary value is read; the
		/// only inputs are the two null defaults.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ScreenBoundaryFailSafe_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void ScreenBoundaryFailSafe_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void ScreenBoundaryFailSafe_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// SwampClearer's stubs also start from null UnityEngine.Object locals, so their results
		/// are fixed: false for the conversion and for !=, true for ==.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SwampClearer_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void SwampClearer_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void SwampClearer_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// EnhancedPositionTracker's trio reads no position data; it references the same operators
		/// as every other group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnhancedPositionTracker_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnhancedPositionTracker_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EnhancedPositionTracker_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The EvolveWeaponsEvent methods keep UnityEngine.Object members only, despite the
		/// event-style name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EvolveWeaponsEvent_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EvolveWeaponsEvent_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EvolveWeaponsEvent_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// EventHandler here is only a method-name prefix. The body does not touch
		/// System.EventHandler or any delegate, just UnityEngine.Object's bool conversion.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EventHandler_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EventHandler_op_Equality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 == arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void EventHandler_op_Inequality()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			UnityEngine.Object arg0 = default;
			result = instance0 != arg0;
			StaticFunctionInvoker<Object, Object, bool> invoker0 = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker0.Invoke(null, instance0, arg0);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// LastEnemies carries only the conversion shape, and its body matches every other
		/// conversion stub above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LastEnemies_op_Implicit()
		{
			bool result;
			UnityEngine.Object instance0 = default;
			// The cast of the null default gives false here, as in each other conversion stub.
			result = (bool)instance0;
			StaticFunctionInvoker<Object, bool> invoker0 = new StaticFunctionInvoker<Object, bool>(null);
			invoker0.Invoke(null, instance0);
			// This closes the last method with the short Invoke form, ending the class body as
			// every stub above ends.
			invoker0.Invoke(null);
		}
    }
}
