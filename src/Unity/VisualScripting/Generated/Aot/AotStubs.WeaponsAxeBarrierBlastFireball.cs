/*
 * Keeps UnityEngine.Object's equality, inequality and implicit bool operators, and the
 * StaticFunctionInvoker generic instantiations that wrap them, present in ahead-of-time builds.
 * Each stub is named after a type and declares UnityEngine.Object locals set to null. It then
 * applies one operator directly, builds a StaticFunctionInvoker over the same argument and result
 * types, and calls two of its Invoke overloads. Because every argument is typed as
 * UnityEngine.Object, each stub binds to the base-class operator and not to anything on the type
 * its name mentions. The Preserve attributes stop Unity's managed code stripping from removing the
 * class and its methods, and the stubs share no state and need no call order.
 */
namespace Unity.VisualScripting.Generated.Aot {
  [UnityEngine.Scripting.Preserve]
  public partial class AotStubs {
    /// <summary>
    /// Preserve sits on each method as well as the class, which keeps this stub in stripped builds.
    /// A stub without it may be removed, and the operator and invoker references it holds would go
    /// with it.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BarTacController_op_Equality () {
      // Both operands are null, so the stub needs no live scene object. Unity's equality operator
      // counts two nulls as equal, so the expression below yields true before the result is
      // dropped.
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // A bare comparison is not a valid C# statement. The discard assignment is what lets the
      // stub reference UnityEngine.Object.op_Equality at all.
      _ = arg_1 == arg_2;
      // Passing null to the constructor leaves the invoker with no wrapped method. Naming the
      // closed type StaticFunctionInvoker<Object, Object, bool> is what makes the ahead-of-time
      // compiler generate code for it.
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      // The leading null is the invocation target, which is empty because the operator is static.
      // arg_1 and arg_2 fill the overload typed by the invoker's two generic parameter types.
      invoker.Invoke (null, arg_1, arg_2);
      // With only the target supplied, the typed overload and its two extra parameters cannot
      // match. This call therefore binds to another Invoke overload, and code for that overload is
      // generated for the same instantiation too.
      invoker.Invoke (null);
    }

    /// <summary>
    /// This has the same shape as the equality stub but references op_Inequality instead. Two null
    /// operands are equal, so the discarded value here is false.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BarTacController_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // The != binds to UnityEngine.Object's overload because both operands are declared as
      // UnityEngine.Object rather than as object, which would give plain reference comparison.
      _ = arg_1 != arg_2;
      // The invoker type is identical to the one in the equality stub. The operator and the
      // invoker are not linked anywhere: they are only referenced side by side in one method.
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// From here on each name gets three stubs, in the order implicit conversion, equality,
    /// inequality. The BarTacController group above has only the last two.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BlastBehaviour_op_Implicit () {
      // A single null operand is enough for the conversion. Unity's bool conversion gives false
      // for a null reference.
      UnityEngine.Object arg_1 = null;

      // The cast is written explicitly, but it binds to UnityEngine.Object's implicit operator
      // bool. The discard again turns the expression into a statement.
      _ = (bool)arg_1;
      // One parameter plus a bool result gives StaticFunctionInvoker<Object, bool>, an
      // instantiation separate from the two-parameter one. For that reason the conversion stubs
      // build their own invoker.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      // The target is null for the static conversion, and arg_1 goes to the single typed
      // parameter.
      invoker.Invoke (null, arg_1);
      // As in the equality stubs, the call that passes only the target reaches the other Invoke
      // overload of this one-parameter instantiation.
      invoker.Invoke (null);
    }

    /// <summary>
    /// Each type name gets its own copy even though the bodies match. The operator bound is
    /// UnityEngine.Object's in every case, whatever the method name says.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BlastBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // With both locals null this evaluates to true, exactly as in the BarTacController equality
      // stub. The value is never read.
      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BlastBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// BlastFrontController and BlastFrontControllerE differ only in the trailing letter of their
    /// names. Their stubs are separate methods with identical bodies.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BlastFrontController_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      // The invoker is a local that is created, called twice and then left unreferenced when the
      // method returns. No field holds it.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BlastFrontController_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // The direct comparison and the invoker describe the same signature: two UnityEngine.Object
      // inputs and a bool result. If one changes, the other must change with it to stay a matching
      // pair.
      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BlastFrontController_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// Nothing in this body depends on the E suffix. The generated code it causes is the same as
    /// for the unsuffixed name above.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BlastFrontControllerE_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BlastFrontControllerE_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // The locals are declared rather than inlined so that the comparison has operands whose
      // static type is UnityEngine.Object. A literal null on each side would be ambiguous between
      // operator overloads.
      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BlastFrontControllerE_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// BoulderBehaviour follows the same three-stub pattern: the conversion first, then the two
    /// comparison operators.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BoulderBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      // Invoke is called twice on this one instance. The two calls share nothing beyond the
      // instance, and neither uses a result.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BoulderBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // The equality result, true for these two nulls, is discarded. The stub returns void and
      // exposes no outcome.
      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BoulderBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// SharpnelBehaviour is used as spelled. The method name and the operator it references are
    /// unrelated, so the spelling affects nothing inside the body.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SharpnelBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      // A null reference converts to false here. A destroyed UnityEngine.Object would also convert
      // to false under Unity's operator, although these stubs only ever pass null.
      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void SharpnelBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void SharpnelBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// AxeBehaviour, AxeBehaviourE, AxeController and AxeControllerE each get the full set of three
    /// stubs, in the same order as the groups before them.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void AxeBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      // This is the same one-parameter instantiation as in the earlier conversion stubs. Repeating
      // it costs nothing extra at code generation, because a closed generic type is generated
      // once.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // With two nulls the inequality gives false. A maintainer changing operand values here would
      // change only a discarded result, not what gets compiled.
      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// Although the name carries an E suffix, the argument types still decide which operator is
    /// used, and they are UnityEngine.Object as everywhere else.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void AxeBehaviourE_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeBehaviourE_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeBehaviourE_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// AxeController's stubs match AxeBehaviour's line for line, and only the method names tell the
    /// groups apart.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void AxeController_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeController_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      // The constructor argument is null in every stub, so no invoker here ever holds a real
      // method.
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeController_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// Stubs for AxeControllerE close the axe-related names. The next groups, starting at
    /// BarrierBehaviour, follow the same layout.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void AxeControllerE_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeControllerE_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void AxeControllerE_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// BarrierBehaviour begins three barrier-related names whose stubs keep the same implicit,
    /// equality, inequality order.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BarrierBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BarrierBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // Unity's operator is used here, not object reference equality. Typing the locals as
      // System.Object would remove the reference to op_Equality that this stub exists to keep.
      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BarrierBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// For BarrierController the stub bodies are identical to BarrierBehaviour's, and no barrier
    /// type is used inside them.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BarrierController_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BarrierController_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BarrierController_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// BarrierCooldownIndicator gets the same three stubs as the behaviour and controller names.
    /// The stubs make no distinction between kinds of type.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BarrierCooldownIndicator_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      // The Invoke calls below are made on a single-parameter invoker. Passing two operands here
      // would not compile, because the typed overload takes only one.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BarrierCooldownIndicator_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void BarrierCooldownIndicator_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// DragonBreathBehaviour and DragonBreathBehaviourE form another pair that differs only by
    /// suffix, each with its own three stubs.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void DragonBreathBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void DragonBreathBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // As before, two null operands make the comparison true, and that result is discarded.
      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void DragonBreathBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// For the E-suffixed name the stub is identical in body to the one above. Both keep the same
    /// one-parameter instantiation alive.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void DragonBreathBehaviourE_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void DragonBreathBehaviourE_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void DragonBreathBehaviourE_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// ExplosionBehaviour's stubs reference the same three UnityEngine.Object operators as every
    /// group above.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void ExplosionBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void ExplosionBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void ExplosionBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// ExplosionEBehaviour places the E inside the name, unlike the other suffixed names, yet its
    /// stubs follow the same pattern.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void ExplosionEBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void ExplosionEBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      // The target argument, not the operands, comes first in each Invoke call. Swapping them
      // would pass a UnityEngine.Object where the target is expected.
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void ExplosionEBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// FireballBehaviour, FireballController and FireSpellController make up the last three groups,
    /// all in the same three-stub layout.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void FireballBehaviour_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void FireballBehaviour_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void FireballBehaviour_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      // Null compared with null under != yields false. This mirrors the equality stub's true
      // result for the same operands.
      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// The conversion stub for FireballController keeps the one-parameter invoker and the bool
    /// conversion, exactly as for FireballBehaviour.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void FireballController_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void FireballController_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void FireballController_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
    /// <summary>
    /// FireSpellController's group closes the class. A stub added for another name would copy this
    /// three-method pattern with Preserve on each method.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void FireSpellController_op_Implicit () {
      UnityEngine.Object arg_1 = null;

      _ = (bool)arg_1;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1);
      invoker.Invoke (null);
    }

    [UnityEngine.Scripting.Preserve]
    public static void FireSpellController_op_Equality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 == arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }

    /// <summary>
    /// This final inequality stub references op_Inequality and the two-parameter invoker once more.
    /// Like every other stub, it reads and writes no shared state.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void FireSpellController_op_Inequality () {
      UnityEngine.Object arg_1 = null;
      UnityEngine.Object arg_2 = null;

      _ = arg_1 != arg_2;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> (null);
      invoker.Invoke (null, arg_1, arg_2);
      invoker.Invoke (null);
    }
  }
}
