#pragma warning disable 649
#pragma warning disable 1591

using System;
using UnityEngine;
using UnityEngine.Scripting;
using Unity.VisualScripting;


namespace Unity.VisualScripting.Generated.Aot
{
public partial class AotStubs
{
  /// <summary>
  /// [Preserve] keeps this method out of Unity's code stripping, and with it the operator and
  /// invoker references in its body. Without the attribute those references could be removed from a
  /// build along with the method.
  /// </summary>
  [Preserve]
  public static void EvolveOrb_op_Implicit()
  {
    // A default UnityEngine.Object is a null reference. The value is never important here; the
    // body only has to name the conversion with exactly this parameter type.
    UnityEngine.Object default_UnityEngine_Object = default;
    // Unity's implicit bool conversion on UnityEngine.Object reports whether the object exists.
    // Traced with the null local above, it yields false. Writing it as a cast still binds to that
    // implicit operator.
    var temp16 = (bool)default_UnityEngine_Object;
    // The type arguments match the conversion's signature: one UnityEngine.Object parameter and a
    // System.Boolean result. This puts the closed type StaticFunctionInvoker<UnityEngine.Object,
    // bool> into the build. The two calls after it go through InvokerBase, one with the object
    // argument and one with only the leading null, so both of those Invoke forms are referenced
    // too.
    var invoker55 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker55).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker55).Invoke(null);
  }
  /// <summary>
  /// Keeps the equality stub from being stripped, as with the conversion stub above.
  /// </summary>
  [Preserve]
  public static void EvolveOrb_op_Equality()
  {
    // Both operands start as null. Because Unity overloads == for UnityEngine.Object, the
    // comparison below runs Unity's own equality rather than plain reference equality.
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    // Traced with both locals null, Unity's equality operator gives true.
    var temp17 = default_UnityEngine_Object == default_UnityEngine_Object2;
    // Two UnityEngine.Object parameters and a System.Boolean result mirror the equality operator's
    // signature. The following calls pass both objects after the leading null, then the null
    // alone, which references the two-argument and no-argument Invoke forms on InvokerBase.
    var invoker58 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker58).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker58).Invoke(null);
  }
  [Preserve]
  public static void EvolveOrb_op_Inequality()
  {
    // Same pair of null operands as in the equality stub. Only the operator changes.
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    // Traced with two nulls, Unity's != operator gives false, the opposite of the equality result
    // above.
    var temp18 = default_UnityEngine_Object != default_UnityEngine_Object2;
    // The invoker type here is identical to the one in the equality stub. Both operators share the
    // signature (UnityEngine.Object, UnityEngine.Object) returning bool, so only the stub names
    // tell them apart.
    var invoker61 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker61).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker61).Invoke(null);
  }
  /// <summary>
  /// The BossHUD prefix does not change the types used. The body is the same as
  /// EvolveOrb_op_Implicit and works on UnityEngine.Object, so it refers to the same conversion
  /// again.
  /// </summary>
  [Preserve]
  public static void BossHUD_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp19 = (bool)default_UnityEngine_Object;
    // Only this local's name sets it apart from the invoker in the first conversion stub. The
    // closed generic type is the same one.
    var invoker64 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker64).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker64).Invoke(null);
  }
  [Preserve]
  public static void BossHUD_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp20 = default_UnityEngine_Object == default_UnityEngine_Object2;
    // The equality stubs for each prefix repeat one pattern: two null objects, the overloaded ==,
    // and a two-parameter StaticFunctionInvoker called through InvokerBase.
    var invoker67 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker67).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker67).Invoke(null);
  }
  [Preserve]
  public static void BossHUD_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp21 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker70 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker70).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker70).Invoke(null);
  }
  /// <summary>
  /// Each prefix gets exactly three stubs, for the bool conversion, equality and inequality, and
  /// each one keeps the [Preserve] attribute.
  /// </summary>
  [Preserve]
  public static void BossTrigger_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp22 = (bool)default_UnityEngine_Object;
    var invoker73 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker73).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker73).Invoke(null);
  }
  [Preserve]
  public static void BossTrigger_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    // With both operands null this traces to true, the same result as every other equality stub in
    // this class.
    var temp23 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker76 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker76).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker76).Invoke(null);
  }
  [Preserve]
  public static void BossTrigger_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp24 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker79 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker79).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker79).Invoke(null);
  }
  [Preserve]
  public static void AdvancedMovementDetector_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    // The cast goes through Unity's existence check, not a plain null test. On the null local here
    // that still gives false.
    var temp25 = (bool)default_UnityEngine_Object;
    var invoker82 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker82).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker82).Invoke(null);
  }
  [Preserve]
  public static void AdvancedMovementDetector_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp26 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker85 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker85).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker85).Invoke(null);
  }
  [Preserve]
  public static void AdvancedMovementDetector_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp27 = default_UnityEngine_Object != default_UnityEngine_Object2;
    // The two-object inequality invoker, the same closed generic type as the one used for
    // equality.
    var invoker88 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker88).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker88).Invoke(null);
  }
  [Preserve]
  public static void PropertyWatcher_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp28 = (bool)default_UnityEngine_Object;
    var invoker91 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker91).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker91).Invoke(null);
  }
  [Preserve]
  public static void PropertyWatcher_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp29 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker94 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker94).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker94).Invoke(null);
  }
  [Preserve]
  public static void PropertyWatcher_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp30 = default_UnityEngine_Object != default_UnityEngine_Object2;
    // If a stub of this kind is edited, the operator and the invoker's type arguments have to stay
    // in step. An invoker with different parameter types would refer to a different generic
    // instantiation than the operator written above it.
    var invoker97 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker97).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker97).Invoke(null);
  }
  [Preserve]
  public static void AmbientEffectGenerator_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp31 = (bool)default_UnityEngine_Object;
    var invoker100 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker100).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker100).Invoke(null);
  }
  [Preserve]
  public static void AmbientEffectGenerator_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp32 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker103 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker103).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker103).Invoke(null);
  }
  [Preserve]
  public static void AmbientEffectGenerator_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp33 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker106 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker106).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker106).Invoke(null);
  }
  [Preserve]
  public static void AnimatorRandomDefaultStartFrame_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    // Another UnityEngine.Object conversion under a different prefix. The invoker's type arguments
    // stay fixed at one object in and a bool out.
    var temp34 = (bool)default_UnityEngine_Object;
    var invoker109 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker109).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker109).Invoke(null);
  }
  [Preserve]
  public static void AnimatorRandomDefaultStartFrame_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp35 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker112 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker112).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker112).Invoke(null);
  }
  [Preserve]
  public static void AnimatorRandomDefaultStartFrame_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp36 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker115 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker115).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker115).Invoke(null);
  }
  [Preserve]
  public static void Live2DPhysicsManager_op_Implicit()
  {
    // A default local again, so the conversion sees null and traces to false.
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp37 = (bool)default_UnityEngine_Object;
    var invoker118 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker118).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker118).Invoke(null);
  }
  [Preserve]
  public static void Live2DPhysicsManager_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp38 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker121 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker121).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker121).Invoke(null);
  }
  [Preserve]
  public static void Live2DPhysicsManager_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp39 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker124 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker124).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker124).Invoke(null);
  }
  [Preserve]
  public static void LoadingScreenManager_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp40 = (bool)default_UnityEngine_Object;
    var invoker127 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker127).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker127).Invoke(null);
  }
  [Preserve]
  public static void LoadingScreenManager_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp41 = default_UnityEngine_Object == default_UnityEngine_Object2;
    // The first argument to every Invoke call in this class is null, and the objects passed after
    // it are the default locals. No real object reaches these invokers.
    var invoker130 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker130).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker130).Invoke(null);
  }
  [Preserve]
  public static void LoadingScreenManager_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp42 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker133 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker133).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker133).Invoke(null);
  }
  [Preserve]
  public static void SceneConfigManager_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    // Same bool conversion as the earlier stubs. It is written out again under this prefix so that
    // each named stub carries its own reference.
    var temp43 = (bool)default_UnityEngine_Object;
    var invoker136 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker136).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker136).Invoke(null);
  }
  [Preserve]
  public static void SceneConfigManager_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp44 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker139 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker139).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker139).Invoke(null);
  }
  [Preserve]
  public static void SceneConfigManager_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp45 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker142 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker142).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker142).Invoke(null);
  }
  [Preserve]
  public static void SceneConfiguration_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp46 = (bool)default_UnityEngine_Object;
    var invoker145 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker145).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker145).Invoke(null);
  }
  [Preserve]
  public static void SceneConfiguration_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    // null == null through Unity's operator gives true here as well.
    var temp47 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker148 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker148).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker148).Invoke(null);
  }
  [Preserve]
  public static void SceneConfiguration_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp48 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker151 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker151).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker151).Invoke(null);
  }
  [Preserve]
  public static void SceneController_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp49 = (bool)default_UnityEngine_Object;
    var invoker154 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker154).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker154).Invoke(null);
  }
  [Preserve]
  public static void SceneController_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp50 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker157 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker157).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker157).Invoke(null);
  }
  [Preserve]
  public static void SceneController_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    // null != null gives false, as in every inequality stub.
    var temp51 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker160 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker160).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker160).Invoke(null);
  }
  [Preserve]
  public static void SceneSwitch_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp52 = (bool)default_UnityEngine_Object;
    var invoker163 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker163).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker163).Invoke(null);
  }
  [Preserve]
  public static void SceneSwitch_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp53 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker166 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker166).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker166).Invoke(null);
  }
  [Preserve]
  public static void SceneSwitch_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp54 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker169 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker169).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker169).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarDisplay_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    // The avatar-named stubs keep the same shape. The prefix never affects the parameter types.
    var temp55 = (bool)default_UnityEngine_Object;
    var invoker172 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker172).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker172).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarDisplay_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp56 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker175 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker175).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker175).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarDisplay_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp57 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker178 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker178).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker178).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarExtension_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp58 = (bool)default_UnityEngine_Object;
    var invoker181 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker181).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker181).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarExtension_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    // The equality operator on two null UnityEngine.Object locals, with the matching two-parameter
    // invoker below.
    var temp59 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker184 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker184).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker184).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarExtension_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp60 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker187 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker187).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker187).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarTester_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp61 = (bool)default_UnityEngine_Object;
    var invoker190 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker190).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker190).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarTester_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp62 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker193 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker193).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker193).Invoke(null);
  }
  [Preserve]
  public static void BacklogAvatarTester_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp63 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker196 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker196).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker196).Invoke(null);
  }
  [Preserve]
  public static void BurstSpawner_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    // Conversion on a null object gives false, as traced in the first stub.
    var temp64 = (bool)default_UnityEngine_Object;
    var invoker199 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker199).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker199).Invoke(null);
  }
  [Preserve]
  public static void BurstSpawner_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp65 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker202 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker202).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker202).Invoke(null);
  }
  [Preserve]
  public static void BurstSpawner_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp66 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker205 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker205).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker205).Invoke(null);
  }
  [Preserve]
  public static void AutoScrollCamera_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp67 = (bool)default_UnityEngine_Object;
    var invoker208 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker208).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker208).Invoke(null);
  }
  [Preserve]
  public static void AutoScrollCamera_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp68 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker211 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker211).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker211).Invoke(null);
  }
  [Preserve]
  public static void AutoScrollCamera_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp69 = default_UnityEngine_Object != default_UnityEngine_Object2;
    // The two-parameter invoker again. Its calls through InvokerBase pass both objects and then
    // only the leading null.
    var invoker214 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker214).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker214).Invoke(null);
  }
  [Preserve]
  public static void BoundsController_op_Implicit()
  {
    UnityEngine.Object default_UnityEngine_Object = default;
    // Same single-object conversion pattern: null in, false out.
    var temp70 = (bool)default_UnityEngine_Object;
    var invoker217 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker217).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker217).Invoke(null);
  }
  [Preserve]
  public static void BoundsController_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp71 = default_UnityEngine_Object == default_UnityEngine_Object2;
    var invoker220 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker220).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker220).Invoke(null);
  }
  [Preserve]
  public static void BoundsController_op_Inequality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    var temp72 = default_UnityEngine_Object != default_UnityEngine_Object2;
    var invoker223 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker223).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker223).Invoke(null);
  }
  /// <summary>
  /// The last prefix in this part of the class. Like all the others, its methods are marked with
  /// [Preserve].
  /// </summary>
  [Preserve]
  public static void CameraBreathing_op_Implicit()
  {
    // A default UnityEngine.Object again, so the conversion below sees null.
    UnityEngine.Object default_UnityEngine_Object = default;
    var temp73 = (bool)default_UnityEngine_Object;
    var invoker226 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker226).Invoke(null, default_UnityEngine_Object);
    ((InvokerBase)invoker226).Invoke(null);
  }
  [Preserve]
  public static void CameraBreathing_op_Equality()
  {
    UnityEngine.Object default_UnityEngine_Object = default, default_UnityEngine_Object2 = default;
    // The last operator reference in this part of the class. Traced with two nulls, it gives true.
    var temp74 = default_UnityEngine_Object == default_UnityEngine_Object2;
    // Closes this part with the same two-object bool invoker type that every equality and
    // inequality stub names.
    var invoker229 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
    ((InvokerBase)invoker229).Invoke(null, default_UnityEngine_Object, default_UnityEngine_Object2);
    ((InvokerBase)invoker229).Invoke(null);
  }
}
}
