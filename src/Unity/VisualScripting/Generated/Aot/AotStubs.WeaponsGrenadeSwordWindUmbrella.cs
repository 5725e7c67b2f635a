/*
 * Keeps UnityEngine.Object's comparison and bool-conversion operators, and the Visual Scripting
 * static invoker shapes that match them, reachable in ahead-of-time builds by referencing them
 * from concrete code. Each method has the [Preserve] attribute, sits in the partial AotStubs class
 * and covers one operator: the implicit bool conversion, == or !=. It first writes the operator
 * out directly on null locals, then routes the same signature through a StaticFunctionInvoker with
 * matching generic arguments. No method takes parameters, returns a value or touches shared state,
 * and none calls another, so their order does not matter.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot {
  [Preserve]
  public partial class AotStubs {
    /// <summary>
    /// The name mentions SpriteBasedParticleSystem, but every type written in the body is
    /// UnityEngine.Object, so the operator referenced is the one declared on that base type.
    /// [Preserve] keeps Unity's linker from removing the method even though nothing in this file
    /// calls it.
    /// </summary>
    [Preserve]
    public static void SpriteBasedParticleSystem_op_Inequality() {
      // The locals are declared as UnityEngine.Object rather than object because C# picks operator
      // overloads by compile-time type. With object, != would become a plain reference comparison
      // and Unity's overload would not be referenced.
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // Unity's != also treats a destroyed native object as equal to null, not just a null
      // reference. Traced here with both locals null, ret0 is false.
      System.Boolean ret0 = arg0 != arg1;
      // The generic arguments list the two parameter types first and the return type last,
      // matching the signature of the != operator written on the line above.
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      // This call passes a null target and two arguments, which matches the invoker's arity of two
      // parameters.
      invoker0.Invoke(null, arg0, arg1);
      // This target-only call is a second call shape, so whichever Invoke overload it binds to is
      // referenced as well.
      invoker0.Invoke(null);
    }
    /// <summary>
    /// From here on, each name gets a group of three methods: implicit conversion, equality and
    /// inequality. The only exceptions are the single inequality method above and the single
    /// conversion method at the end.
    /// </summary>
    [Preserve]
    public static void WeakChargeBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      // The explicit cast calls UnityEngine.Object's implicit bool operator. It yields true only
      // for a live object, so with arg0 null, ret0 is false.
      System.Boolean ret0 = (System.Boolean)arg0;
      // With one parameter type and a bool return, this instantiation differs from the
      // two-parameter invoker used by the == and != methods, so it needs its own reference.
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      // Passing the single argument matches the one-parameter arity of the invoker built above.
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void WeakChargeBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // Traced with both locals null, Unity's == returns true, the mirror of the != result in the
      // inequality methods.
      System.Boolean ret0 = arg0 == arg1;
      // This uses the same invoker instantiation as the != methods, because == has an identical
      // signature of two UnityEngine.Object operands returning bool.
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void WeakChargeBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// LizardIaidoController's three methods repeat the WeakChargeBehaviour pattern. Only the
    /// method name changes, not any type in the body.
    /// </summary>
    [Preserve]
    public static void LizardIaidoController_op_Implicit() {
      UnityEngine.Object arg0 = null;
      // The cast is written out instead of using arg0 in an if, so the conversion result sits in a
      // typed bool local.
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void LizardIaidoController_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // Changing either local to a derived component type would still bind to this same
      // UnityEngine.Object operator, since no other overload is visible here.
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void LizardIaidoController_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// SakuraBehaviour's group matches the ones above line for line.
    /// </summary>
    [Preserve]
    public static void SakuraBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SakuraBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // With one side null and the other a destroyed object, Unity's == would also return true.
      // Here both sides are null.
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SakuraBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// SwordWindBehaviour starts a run of four names that share a prefix. Each of them still gets
    /// its own independent methods.
    /// </summary>
    [Preserve]
    public static void SwordWindBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // Equality here follows the same trace as before: null == null gives true.
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// SwordWindController's methods reference the same three operator signatures again under their
    /// own names.
    /// </summary>
    [Preserve]
    public static void SwordWindController_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindController_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindController_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// SwordWindControllerE is a separate name from SwordWindController and has its own three
    /// methods.
    /// </summary>
    [Preserve]
    public static void SwordWindControllerE_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindControllerE_op_Equality() {
      // With both locals null, the invocation below receives the same null pair.
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindControllerE_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// SwordWindControllerSakura ends the sword-related names and follows the same pattern.
    /// </summary>
    [Preserve]
    public static void SwordWindControllerSakura_op_Implicit() {
      UnityEngine.Object arg0 = null;
      // A null arg0 converts to false.
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindControllerSakura_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void SwordWindControllerSakura_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// BulletBehaviour and BulletBehaviourLB each get their own group of three.
    /// </summary>
    [Preserve]
    public static void BulletBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void BulletBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // A null pair on both sides gives true for ==.
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void BulletBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// BulletBehaviourLB repeats the pattern unchanged.
    /// </summary>
    [Preserve]
    public static void BulletBehaviourLB_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void BulletBehaviourLB_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void BulletBehaviourLB_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// The four umbrella-related names that follow, UmbrellaBehaviour, UmbrellaBehaviourE,
    /// UmbrellaController and UmbrellaOrbit, each follow the same trio.
    /// </summary>
    [Preserve]
    public static void UmbrellaBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // Both operands null gives ret0 true.
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// UmbrellaBehaviourE mirrors UmbrellaBehaviour.
    /// </summary>
    [Preserve]
    public static void UmbrellaBehaviourE_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaBehaviourE_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaBehaviourE_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// UmbrellaController's conversion method builds the one-parameter invoker, like the other
    /// conversion methods.
    /// </summary>
    [Preserve]
    public static void UmbrellaController_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaController_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaController_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// UmbrellaOrbit's group follows below.
    /// </summary>
    [Preserve]
    public static void UmbrellaOrbit_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaOrbit_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void UmbrellaOrbit_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // Both null gives ret0 false for !=.
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// AutoReenable follows the same three-method layout as the weapon-related names around it.
    /// </summary>
    [Preserve]
    public static void AutoReenable_op_Implicit() {
      UnityEngine.Object arg0 = null;
      // With null, the bool conversion gives false, so a live check on this value would take the
      // not-present branch.
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void AutoReenable_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void AutoReenable_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// The grenade-related names begin here: GrenadeBehaviour, GrenadeBehaviourE,
    /// GrenadeController, GrenadeImpactBehaviour and GrenadeRockBehaviour. Each gets all three
    /// operators.
    /// </summary>
    [Preserve]
    public static void GrenadeBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      // With both sides null, == gives true.
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// GrenadeBehaviourE is independent of GrenadeBehaviour despite the shared prefix.
    /// </summary>
    [Preserve]
    public static void GrenadeBehaviourE_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeBehaviourE_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeBehaviourE_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// GrenadeController's three methods follow.
    /// </summary>
    [Preserve]
    public static void GrenadeController_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeController_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeController_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// GrenadeImpactBehaviour follows the same layout.
    /// </summary>
    [Preserve]
    public static void GrenadeImpactBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeImpactBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeImpactBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// GrenadeRockBehaviour is the last full group of three in this file.
    /// </summary>
    [Preserve]
    public static void GrenadeRockBehaviour_op_Implicit() {
      UnityEngine.Object arg0 = null;
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      invoker0.Invoke(null);
    }
    [Preserve]
    public static void GrenadeRockBehaviour_op_Equality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 == arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// Its inequality method closes the grenade-related names. Both null gives false.
    /// </summary>
    [Preserve]
    public static void GrenadeRockBehaviour_op_Inequality() {
      UnityEngine.Object arg0 = null;
      UnityEngine.Object arg1 = null;
      System.Boolean ret0 = arg0 != arg1;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0, arg1);
      invoker0.Invoke(null);
    }
    /// <summary>
    /// BarTacController has only the conversion method in this class, so only the one-parameter
    /// invoker shape is referenced under its name.
    /// </summary>
    [Preserve]
    public static void BarTacController_op_Implicit() {
      UnityEngine.Object arg0 = null;
      // As elsewhere, a null arg0 gives false.
      System.Boolean ret0 = (System.Boolean)arg0;
      var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      invoker0.Invoke(null, arg0);
      // The target-only call mirrors the one at the end of every other method in this class.
      invoker0.Invoke(null);
    }
  }
}
