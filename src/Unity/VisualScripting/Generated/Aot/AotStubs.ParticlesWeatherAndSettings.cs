/*
 * Keeps operator methods and generic invoker types in an ahead-of-time build that would otherwise
 * have no static reference to them. Each [Preserve] method declares null UnityEngine.Object locals
 * and applies one operator to them directly. It then builds a StaticFunctionInvoker closed over
 * the same operand and result types and calls two Invoke overloads, so the AOT compiler emits
 * concrete code for each. The operators are the implicit bool conversion, == and != that
 * UnityEngine.Object declares, so every stub closes its invoker over UnityEngine.Object rather
 * than over the type its name starts with. The methods share no state and need no call order;
 * their bodies matter for what they reference, not for what they compute.
 */
namespace Unity.VisualScripting.Generated.Aot {
    using UnityEngine.Scripting;
    using UnityEngine.Localization.Components;
    using UnityEngine.Localization;
    using UnityEngine.ResourceManagement;
    using System.Runtime.CompilerServices;
    using System.Net.Http.Headers;
    using System;
    using System.Buffers;
    using System.Runtime.InteropServices;
    using System.Reflection.Emit;
    using System.Net.Http;

    public partial class AotStubs {
        /// <summary>
        /// [Preserve] is Unity's attribute that stops managed code stripping from removing this
        /// method, even though nothing shown here calls it. If the stripper dropped the method, the
        /// references below that keep the operator and invoker code would go with it.
        /// </summary>
        [Preserve]
        public static void ProximityTrigger_op_Implicit(){
            // A null reference is enough because only the static type UnityEngine.Object decides
            // which operator and which generic instantiation the compiler binds.
            UnityEngine.Object aotDummyTarget = null;
            // The cast binds to UnityEngine.Object's implicit bool operator. The discard is needed
            // because a bare conversion is not a valid C# statement. Run with null, Unity's
            // operator yields false rather than throwing.
            _ = (System.Boolean)aotDummyTarget;
            // Closing the generic over one UnityEngine.Object argument and a Boolean result
            // matches the conversion's signature, so the AOT compiler emits this exact
            // instantiation. The constructor gets null because no real member is wrapped here.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            // Passing null first and then the target references the Invoke overload that takes the
            // typed argument, so its code for these type arguments is generated too.
            _aotDummy2.Invoke(null, aotDummyTarget);
            // This second call references the single-argument Invoke overload, so both overloads
            // exist in the AOT output for this closed type.
            _aotDummy2.Invoke(null);
        }

        /// <summary>
        /// Same three-step pattern as the conversion stub, applied to the binary equality operator,
        /// which takes two UnityEngine.Object operands and returns Boolean.
        /// </summary>
        [Preserve]
        public static void ProximityTrigger_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            // Binds to UnityEngine.Object's overloaded == rather than plain reference equality;
            // with both operands null it returns true. A bare comparison cannot stand as a
            // statement, hence the discard.
            _ = aotDummyTarget == aotDummyParam;
            // The three type arguments mirror the operator's two parameters and its Boolean
            // result. This closed type differs from the one used for the conversion, so it needs
            // its own reference.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            // Both operands follow the null first argument, referencing the Invoke overload whose
            // parameter list matches the two-operand signature.
            _aotDummy1.Invoke(null, aotDummyTarget, aotDummyParam);
            // References the shorter Invoke overload for the same closed type.
            _aotDummy1.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; it closes the invoker over the same three types as the equality stub,
        /// because != on UnityEngine.Object has the same signature as ==.
        /// </summary>
        [Preserve]
        public static void ProximityTrigger_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            // Binds to UnityEngine.Object's overloaded !=; with two nulls it evaluates to false,
            // the negation of the == result.
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy0.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for another name. Like every bool-conversion stub here, it closes the
        /// invoker over UnityEngine.Object and Boolean, not over the named type.
        /// </summary>
        [Preserve]
        public static void ToggleOnDeath_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            // Evaluates to false for the null local, because Unity's bool operator reports false
            // for a null object.
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy5 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy5.Invoke(null, aotDummyTarget);
            _aotDummy5.Invoke(null);
        }

        /// <summary>
        /// Equality stub; both operand locals are null, so the compiled comparison would yield true
        /// if the method ran.
        /// </summary>
        [Preserve]
        public static void ToggleOnDeath_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            // Same closed generic type as the earlier equality stub, requested again under this
            // stub's name.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy4.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy4.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the pair of nulls would make the operator result false.
        /// </summary>
        [Preserve]
        public static void ToggleOnDeath_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy3 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy3.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy3.Invoke(null);
        }

        /// <summary>
        /// The operator comes from UnityEngine.Object, so the type named in the method never
        /// appears in the body; only the base type does.
        /// </summary>
        [Preserve]
        public static void WebAmbush_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            // The Boolean cast goes through the implicit operator; a null target gives false.
            _ = (System.Boolean)aotDummyTarget;
            // The constructor receives null where a wrapped member would otherwise go; the
            // instance exists so that its closed type is referenced.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy8 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy8.Invoke(null, aotDummyTarget);
            _aotDummy8.Invoke(null);
        }

        /// <summary>
        /// Equality stub with the same shape: direct operator use, invoker construction, then two
        /// Invoke calls.
        /// </summary>
        [Preserve]
        public static void WebAmbush_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            // The overloaded == checks Unity object identity and whether each object is still
            // alive, not just references; null == null gives true.
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy7 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy7.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy7.Invoke(null);
        }

        /// <summary>
        /// Inequality stub whose locals are typed as UnityEngine.Object, matching the parameter
        /// types of the != operator it references.
        /// </summary>
        [Preserve]
        public static void WebAmbush_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy6 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            // Invoke with both operands after a null first argument.
            _aotDummy6.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy6.Invoke(null);
        }

        /// <summary>
        /// Conversion stub. The local named target is the operand of the conversion, not an
        /// instance the method works on.
        /// </summary>
        [Preserve]
        public static void FanProjectileSpawnerExample_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            // The invoker type closed over one argument and a result is shared by every conversion
            // stub in this class part.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy11 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy11.Invoke(null, aotDummyTarget);
            _aotDummy11.Invoke(null);
        }

        /// <summary>
        /// Equality stub; nothing is returned, since the method only exists to hold references.
        /// </summary>
        [Preserve]
        public static void FanProjectileSpawnerExample_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            // Operands are two separate null locals rather than one reused twice, mirroring the
            // operator's two distinct parameters.
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy10 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy10.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy10.Invoke(null);
        }

        /// <summary>
        /// Inequality stub mirroring the equality stub above, with the operator swapped.
        /// </summary>
        [Preserve]
        public static void FanProjectileSpawnerExample_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy9 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            // Two-operand Invoke overload for the != invoker.
            _aotDummy9.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy9.Invoke(null);
        }

        /// <summary>
        /// Conversion stub following the same pattern, ending with both Invoke overloads.
        /// </summary>
        [Preserve]
        public static void PlayerFollowRotatorExample_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            // The numeric suffix on the invoker local only keeps names distinct within the class;
            // it carries no meaning for the build.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy14 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy14.Invoke(null, aotDummyTarget);
            _aotDummy14.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the direct comparison precedes the invoker so the operator method itself
        /// is referenced, not only the generic wrapper.
        /// </summary>
        [Preserve]
        public static void PlayerFollowRotatorExample_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy13 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy13.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy13.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; its != call and invoker construction reference the same operator and
        /// closed type as the other inequality stubs.
        /// </summary>
        [Preserve]
        public static void PlayerFollowRotatorExample_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy12 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy12.Invoke(null, aotDummyTarget, aotDummyParam);
            // Shorter Invoke overload for the two-operand invoker.
            _aotDummy12.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; its null local would make the bool operator return false.
        /// </summary>
        [Preserve]
        public static void ExpOrb_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy17 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy17.Invoke(null, aotDummyTarget);
            _aotDummy17.Invoke(null);
        }

        /// <summary>
        /// Equality stub, closed over UnityEngine.Object twice plus Boolean.
        /// </summary>
        [Preserve]
        public static void ExpOrb_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy16 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy16.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy16.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the discard keeps the != expression as a statement.
        /// </summary>
        [Preserve]
        public static void ExpOrb_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy15 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy15.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy15.Invoke(null);
        }

        /// <summary>
        /// Conversion stub. It is public and static so it can stand alone without an instance of
        /// the partial class.
        /// </summary>
        [Preserve]
        public static void AnimateOnEnable_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            // The null constructor argument means this invoker wraps nothing; only its generic
            // type is of use here.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy20 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy20.Invoke(null, aotDummyTarget);
            _aotDummy20.Invoke(null);
        }

        /// <summary>
        /// Equality stub; with null operands Unity's == treats both sides as equal, giving true.
        /// </summary>
        [Preserve]
        public static void AnimateOnEnable_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy19 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy19.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy19.Invoke(null);
        }

        /// <summary>
        /// Inequality stub following the established shape.
        /// </summary>
        [Preserve]
        public static void AnimateOnEnable_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy18 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy18.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy18.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the cast and the invoker both target the same bool operator signature.
        /// </summary>
        [Preserve]
        public static void DespawnVFXManager_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            // Closes StaticFunctionInvoker over the conversion's argument and result types once
            // more.
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy23 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy23.Invoke(null, aotDummyTarget);
            _aotDummy23.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the method body runs straight through with no branches.
        /// </summary>
        [Preserve]
        public static void DespawnVFXManager_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy22 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy22.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy22.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; operands stay null and are passed unchanged into the two-argument
        /// Invoke call.
        /// </summary>
        [Preserve]
        public static void DespawnVFXManager_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy21 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy21.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy21.Invoke(null);
        }

        /// <summary>
        /// Conversion stub, same form as the others.
        /// </summary>
        [Preserve]
        public static void ParticleObjectSpawner_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy26 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy26.Invoke(null, aotDummyTarget);
            _aotDummy26.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the two-operand Invoke call passes target then param, matching the
        /// operator's left and right operands.
        /// </summary>
        [Preserve]
        public static void ParticleObjectSpawner_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy25 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy25.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy25.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the result of != is discarded, as is the Invoke result.
        /// </summary>
        [Preserve]
        public static void ParticleObjectSpawner_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy24 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy24.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy24.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; only UnityEngine.Object and Boolean appear as type arguments.
        /// </summary>
        [Preserve]
        public static void ParticleTrail_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy29 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy29.Invoke(null, aotDummyTarget);
            _aotDummy29.Invoke(null);
        }

        /// <summary>
        /// Equality stub for this name, closing the invoker over two objects and a Boolean.
        /// </summary>
        [Preserve]
        public static void ParticleTrail_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy28 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy28.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy28.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; with both operands null, != yields false.
        /// </summary>
        [Preserve]
        public static void ParticleTrail_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy27 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy27.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy27.Invoke(null);
        }

        /// <summary>
        /// Conversion stub that references the bool operator and the single-argument-with-result
        /// invoker.
        /// </summary>
        [Preserve]
        public static void PrefabParticleEmitter_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy32 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy32.Invoke(null, aotDummyTarget);
            _aotDummy32.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the direct comparison and the invoker reference the same operator
        /// signature.
        /// </summary>
        [Preserve]
        public static void PrefabParticleEmitter_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy31 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy31.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy31.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; it calls the null-first Invoke form with both operands and then the
        /// single-argument form.
        /// </summary>
        [Preserve]
        public static void PrefabParticleEmitter_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy30 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy30.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy30.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; evaluating it with null yields false and no exception from the
        /// operator.
        /// </summary>
        [Preserve]
        public static void RainController_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy35 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy35.Invoke(null, aotDummyTarget);
            _aotDummy35.Invoke(null);
        }

        /// <summary>
        /// Equality stub, identical in shape to the others apart from names.
        /// </summary>
        [Preserve]
        public static void RainController_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy34 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy34.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy34.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; its closed invoker type is the one shared by all equality and
        /// inequality stubs here.
        /// </summary>
        [Preserve]
        public static void RainController_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy33 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy33.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy33.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the bool conversion and its invoker form the pair of references it
        /// holds.
        /// </summary>
        [Preserve]
        public static void SelfDestroyParticle_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy38 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy38.Invoke(null, aotDummyTarget);
            _aotDummy38.Invoke(null);
        }

        /// <summary>
        /// Equality stub; null operands make == return true.
        /// </summary>
        [Preserve]
        public static void SelfDestroyParticle_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy37 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy37.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy37.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the two Invoke calls reference both overloads of the two-operand
        /// invoker.
        /// </summary>
        [Preserve]
        public static void SelfDestroyParticle_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy36 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy36.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy36.Invoke(null);
        }

        /// <summary>
        /// Conversion stub, closed over UnityEngine.Object and Boolean.
        /// </summary>
        [Preserve]
        public static void WeatherEffect_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy41 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy41.Invoke(null, aotDummyTarget);
            _aotDummy41.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the operator is resolved at compile time from the locals' declared type.
        /// </summary>
        [Preserve]
        public static void WeatherEffect_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy40 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy40.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy40.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; swapping to != would flip the null-versus-null result from true to
        /// false.
        /// </summary>
        [Preserve]
        public static void WeatherEffect_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy39 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy39.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy39.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; attribute, direct cast and invoker follow in the same order as the
        /// other stubs.
        /// </summary>
        [Preserve]
        public static void AudioSettingsBootstrapper_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy44 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy44.Invoke(null, aotDummyTarget);
            _aotDummy44.Invoke(null);
        }

        /// <summary>
        /// Equality stub referencing UnityEngine.Object's == and the matching invoker type.
        /// </summary>
        [Preserve]
        public static void AudioSettingsBootstrapper_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy43 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy43.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy43.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the locals exist only to give the operator typed operands.
        /// </summary>
        [Preserve]
        public static void AudioSettingsBootstrapper_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy42 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy42.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy42.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the discard drops the Boolean so the method stays void.
        /// </summary>
        [Preserve]
        public static void MenuNaninovelStateHandler_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy47 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy47.Invoke(null, aotDummyTarget);
            _aotDummy47.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the first Invoke argument is null here as in every stub.
        /// </summary>
        [Preserve]
        public static void MenuNaninovelStateHandler_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy46 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy46.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy46.Invoke(null);
        }

        /// <summary>
        /// Inequality stub with the same three-type invoker as the equality stubs.
        /// </summary>
        [Preserve]
        public static void MenuNaninovelStateHandler_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy45 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy45.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy45.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the named type never appears in the body, because the conversion is
        /// UnityEngine.Object's.
        /// </summary>
        [Preserve]
        public static void ResolutionInitializer_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy50 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy50.Invoke(null, aotDummyTarget);
            _aotDummy50.Invoke(null);
        }

        /// <summary>
        /// Equality stub; both Invoke overloads are referenced after the direct comparison.
        /// </summary>
        [Preserve]
        public static void ResolutionInitializer_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy49 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy49.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy49.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; two nulls give false for the != expression.
        /// </summary>
        [Preserve]
        public static void ResolutionInitializer_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy48 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy48.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy48.Invoke(null);
        }

        /// <summary>
        /// Conversion stub, holding the bool-operator and invoker references under this name.
        /// </summary>
        [Preserve]
        public static void SettingsUI_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy53 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy53.Invoke(null, aotDummyTarget);
            _aotDummy53.Invoke(null);
        }

        /// <summary>
        /// Equality stub; comparing two null objects yields true.
        /// </summary>
        [Preserve]
        public static void SettingsUI_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy52 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy52.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy52.Invoke(null);
        }

        /// <summary>
        /// Inequality stub with the usual operator use, construction and two Invoke calls.
        /// </summary>
        [Preserve]
        public static void SettingsUI_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy51 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy51.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy51.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; Preserve keeps it in the build without any caller shown here.
        /// </summary>
        [Preserve]
        public static void GameObjectStackTracer_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy56 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy56.Invoke(null, aotDummyTarget);
            _aotDummy56.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the three-argument closed type is requested once more.
        /// </summary>
        [Preserve]
        public static void GameObjectStackTracer_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy55 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy55.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy55.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, mirroring the equality stub just above.
        /// </summary>
        [Preserve]
        public static void GameObjectStackTracer_op_Inequality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget != aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy54 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy54.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy54.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the null target would convert to false.
        /// </summary>
        [Preserve]
        public static void AnimatedImage_op_Implicit(){
            UnityEngine.Object aotDummyTarget = null;
            _ = (System.Boolean)aotDummyTarget;
            StaticFunctionInvoker<UnityEngine.Object, System.Boolean> _aotDummy59 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            _aotDummy59.Invoke(null, aotDummyTarget);
            _aotDummy59.Invoke(null);
        }

        /// <summary>
        /// Equality stub and the last method in this class part; its null operands would make ==
        /// return true.
        /// </summary>
        [Preserve]
        public static void AnimatedImage_op_Equality(){
            UnityEngine.Object aotDummyTarget = null;
            UnityEngine.Object aotDummyParam = null;
            _ = aotDummyTarget == aotDummyParam;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> _aotDummy58 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            _aotDummy58.Invoke(null, aotDummyTarget, aotDummyParam);
            _aotDummy58.Invoke(null);
        }
    }
}
