/*
 * Keeps ahead-of-time code in the build for UnityEngine.Object's equality, inequality and
 * bool-conversion operators, and for the Visual Scripting invoker types closed over their
 * signatures. Each [Preserve] method declares null UnityEngine.Object locals and applies one
 * operator inside an empty if. It then builds a StaticFunctionInvoker whose type arguments match
 * that operator and calls Invoke on it through InvokerBase in two argument shapes. The methods
 * share no state and depend on no call order. Stubs come in threes per name, in the order bool
 * conversion, equality, inequality, except LBPackage, which has only equality and inequality. The
 * name in each method title appears nowhere in its body, which uses only UnityEngine.Object.
 */
namespace Unity.VisualScripting.Generated.Aot {
    using System;
    using System.Reflection;
    using UnityEngine.Scripting;
    
    
    // Generates dummy codes to tell the compiler to generate AOT codes for iOS.
    // This is necessary because iOS doesn't allow JIT, which Visual Scripting uses to generate its interface.
    // Do NOT use the code generated here for any other purpose.
    public partial class AotStubs {
        
        /// <summary>
        /// [Preserve] from UnityEngine.Scripting stops Unity's managed code stripping from removing
        /// this method, which keeps every type and operator it mentions referenced in the player
        /// build.
        /// </summary>
        [Preserve]
        public static void LBPackage_op_Equality() {
            // default of a class type is null, so objA and objB are both null references; no scene
            // object has to exist for the stub to compile or run.
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // A bare objA == objB is not a valid C# statement, so the comparison is wrapped in an
            // if whose empty block discards the result while still binding UnityEngine.Object's
            // overloaded == operator.
            if (objA == objB) {
            }
            // The three type arguments follow the operator's signature: first parameter
            // UnityEngine.Object, second parameter UnityEngine.Object, return bool. The two calls
            // below pass a null target with both operands, then a lone default argument, and both
            // go through the InvokerBase view, as code holding only the base type would.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// Same shape as the equality stub above with != substituted, so the inequality operator
        /// gets its own preserved reference and the invoker type is named again.
        /// </summary>
        [Preserve]
        public static void LBPackage_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // Both operands are null, so Unity's inequality operator yields false here; the empty
            // block makes the value irrelevant either way.
            if (objA != objB) {
            }
            // Inequality has the same signature as equality, (Object, Object) returning bool, so
            // the closed invoker type is identical to the one in the previous stub.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// From here on each name gets three stubs in a fixed order: bool conversion, equality,
        /// inequality.
        /// </summary>
        [Preserve]
        public static void ShurahLBPackage_op_Implicit() {
            // The local is named for the bool conversion it feeds; it stays null, so that
            // conversion reads as false.
            UnityEngine.Object exists = default;
            // The (bool) cast applies UnityEngine.Object's bool conversion; it sits in an if
            // because a cast alone cannot stand as a C# statement.
            if (((bool)(exists))) {
            }
            // Only two type arguments: the conversion takes one UnityEngine.Object and returns
            // bool. The first Invoke below therefore passes a null target and just the single
            // operand.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// Identical body to the LBPackage equality stub; only the method name differs, so the
        /// preserved code is the same UnityEngine.Object operator.
        /// </summary>
        [Preserve]
        public static void ShurahLBPackage_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // Because the operands are typed as UnityEngine.Object, overload resolution binds the
            // == declared on UnityEngine.Object.
            if (objA == objB) {
            }
            // If the operand types above change, these type arguments have to change with them, or
            // the invoker named here no longer has the operator's signature.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// Inequality counterpart of the stub above; together the pair covers both comparison
        /// operators for this name.
        /// </summary>
        [Preserve]
        public static void ShurahLBPackage_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // With null on both sides the != result is false; the empty block discards it.
            if (objA != objB) {
            }
            // The casts to InvokerBase make each Invoke call bind through the base type, the same
            // way code that holds an invoker only as InvokerBase would reach it.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// LevelingStat's first stub covers the conversion from UnityEngine.Object to bool, like
        /// every stub whose name ends in _op_Implicit.
        /// </summary>
        [Preserve]
        public static void LevelingStat_op_Implicit() {
            UnityEngine.Object exists = default;
            // Converting the null local gives false under Unity's bool operator; nothing depends
            // on that because the block is empty.
            if (((bool)(exists))) {
            }
            // <Object, bool> matches a one-parameter static function returning bool, the shape of
            // the conversion used just above.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// Equality stub for LevelingStat; its body matches every other equality stub in the class,
        /// so a change to one pattern applies to all of them.
        /// </summary>
        [Preserve]
        public static void LevelingStat_op_Equality() {
            // Both locals default to null; real operands are not needed, since the result of the
            // comparison is thrown away.
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            // The invoker is constructed with default(MethodInfo), a null MethodInfo, so no
            // particular method is named on this instance; the closed generic type is what the
            // stub spells out.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// Inequality stub for LevelingStat, built from the same operands and invoker as the
        /// equality stub above it.
        /// </summary>
        [Preserve]
        public static void LevelingStat_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // != here binds UnityEngine.Object's overloaded inequality operator, which the empty
            // block evaluates and then ignores.
            if (objA != objB) {
            }
            // Same three type arguments as the equality invoker, since both operators share the
            // (Object, Object) returning bool signature.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// LevelTriggerExample's group opens with the bool conversion, then the two comparisons
        /// follow.
        /// </summary>
        [Preserve]
        public static void LevelTriggerExample_op_Implicit() {
            UnityEngine.Object exists = default;
            // Writing the conversion as a cast makes the operator use explicit in the code; for
            // the null local it returns false.
            if (((bool)(exists))) {
            }
            // Below, one Invoke call passes target and operand, and a second passes a single
            // default argument, so two argument counts appear for this invoker.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// LevelTriggerExample equality, the same body as all other equality stubs.
        /// </summary>
        [Preserve]
        public static void LevelTriggerExample_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // Unity's == treats two null references as equal, so this condition is true, though
            // the empty block gives it no effect.
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// LevelTriggerExample inequality, paired with the equality stub above.
        /// </summary>
        [Preserve]
        public static void LevelTriggerExample_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // Null against null under != gives false; the comparison's value is not used.
            if (objA != objB) {
            }
            // Constructing the invoker names StaticFunctionInvoker<Object, Object, bool>, a closed
            // generic type, which an ahead-of-time compiler must see in code to emit its methods.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// LevelTriggerSystem's group begins with the bool conversion on a null UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void LevelTriggerSystem_op_Implicit() {
            // exists stays null, so every use of it below works on a null reference.
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            // The single UnityEngine.Object type argument before bool counts the conversion's one
            // parameter; a second one would describe a two-parameter function instead.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// Equality for LevelTriggerSystem, identical in body to the other equality stubs.
        /// </summary>
        [Preserve]
        public static void LevelTriggerSystem_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // The if wraps the comparison because a plain comparison cannot be written as a C#
            // expression statement.
            if (objA == objB) {
            }
            // The first Invoke below passes default(object) as the target, fitting a static
            // function that has no instance, followed by both operands.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// Inequality for LevelTriggerSystem, completing its three stubs.
        /// </summary>
        [Preserve]
        public static void LevelTriggerSystem_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // Evaluated and discarded like the other != stubs; both sides are null.
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// NPCFollowing's three stubs use only UnityEngine.Object, not the name in their titles.
        /// </summary>
        [Preserve]
        public static void NPCFollowing_op_Implicit() {
            UnityEngine.Object exists = default;
            // Bool conversion of a null UnityEngine.Object, giving false, discarded by the empty
            // block.
            if (((bool)(exists))) {
            }
            // Closed over <Object, bool> like every conversion stub; the Invoke calls follow the
            // comparison stubs' pattern but carry one operand instead of two.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// NPCFollowing equality, using the same two null operands as every equality stub.
        /// </summary>
        [Preserve]
        public static void NPCFollowing_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // == on two null UnityEngine.Object values is true under Unity's operator; the block
            // ignores it.
            if (objA == objB) {
            }
            // The invoker lives only in this local and is not stored anywhere, so the instance is
            // dropped when the method returns.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// NPCFollowing inequality, the last of its three stubs.
        /// </summary>
        [Preserve]
        public static void NPCFollowing_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // != on the same null operands gives false, and the result is ignored.
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PassiveSkillManager's group starts with the bool conversion stub.
        /// </summary>
        [Preserve]
        public static void PassiveSkillManager_op_Implicit() {
            UnityEngine.Object exists = default;
            // The conversion returns false here, since the local is null.
            if (((bool)(exists))) {
            }
            // Two invoker calls follow: one with a null target and the operand, one with a single
            // default argument.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PassiveSkillManager equality, same body as the others.
        /// </summary>
        [Preserve]
        public static void PassiveSkillManager_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // The braces hold no statements; the if is there only so the comparison can be written
            // at all.
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PassiveSkillManager inequality.
        /// </summary>
        [Preserve]
        public static void PassiveSkillManager_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            // Matches the equality stub's invoker exactly; only the operator inside the if differs
            // between the two methods.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerAnimator's group, in the usual conversion, equality, inequality order.
        /// </summary>
        [Preserve]
        public static void PlayerAnimator_op_Implicit() {
            UnityEngine.Object exists = default;
            // Casting the null local to bool yields false, and no branch contains code.
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerAnimator equality.
        /// </summary>
        [Preserve]
        public static void PlayerAnimator_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // Binds UnityEngine.Object's ==; with both sides null the condition holds, but the
            // block is empty.
            if (objA == objB) {
            }
            // Three type arguments: two for the parameters and one for the bool result.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerAnimator inequality, the same invoker as the equality stub.
        /// </summary>
        [Preserve]
        public static void PlayerAnimator_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // != on two null references is false here; the value is not used.
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerCollector's group begins with the bool conversion.
        /// </summary>
        [Preserve]
        public static void PlayerCollector_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            // The null MethodInfo passed here means this instance is tied to no concrete method.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerCollector equality.
        /// </summary>
        [Preserve]
        public static void PlayerCollector_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerCollector inequality.
        /// </summary>
        [Preserve]
        public static void PlayerCollector_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // As elsewhere, != on two nulls is false and unused.
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerTimelineController's group, starting with the bool conversion on a null local.
        /// </summary>
        [Preserve]
        public static void PlayerTimelineController_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerTimelineController equality.
        /// </summary>
        [Preserve]
        public static void PlayerTimelineController_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            // Invoke is reached through InvokerBase because of the explicit cast, not through the
            // generic type directly.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerTimelineController inequality.
        /// </summary>
        [Preserve]
        public static void PlayerTimelineController_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// ShopStatsModifier bool conversion: the cast on a null UnityEngine.Object returns false,
        /// and the empty block keeps that from mattering.
        /// </summary>
        [Preserve]
        public static void ShopStatsModifier_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// ShopStatsModifier equality, with both operands null.
        /// </summary>
        [Preserve]
        public static void ShopStatsModifier_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// ShopStatsModifier inequality, ending its group.
        /// </summary>
        [Preserve]
        public static void ShopStatsModifier_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// TempStatsBoostManager's group follows the same three-stub order as the others.
        /// </summary>
        [Preserve]
        public static void TempStatsBoostManager_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            // One parameter type plus the bool return gives the two type arguments of a conversion
            // invoker.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// TempStatsBoostManager equality.
        /// </summary>
        [Preserve]
        public static void TempStatsBoostManager_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// TempStatsBoostManager inequality.
        /// </summary>
        [Preserve]
        public static void TempStatsBoostManager_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// UnitsStats' group starts with the conversion to bool.
        /// </summary>
        [Preserve]
        public static void UnitsStats_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// UnitsStats equality; both locals are null, so Unity's == reports them equal.
        /// </summary>
        [Preserve]
        public static void UnitsStats_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// UnitsStats inequality.
        /// </summary>
        [Preserve]
        public static void UnitsStats_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// WakeupAttack's group starts with the conversion to bool.
        /// </summary>
        [Preserve]
        public static void WakeupAttack_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// WakeupAttack equality.
        /// </summary>
        [Preserve]
        public static void WakeupAttack_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// WakeupAttack inequality.
        /// </summary>
        [Preserve]
        public static void WakeupAttack_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerCenteredFogEffect's group: conversion, equality and inequality on null
        /// UnityEngine.Object values.
        /// </summary>
        [Preserve]
        public static void PlayerCenteredFogEffect_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerCenteredFogEffect equality.
        /// </summary>
        [Preserve]
        public static void PlayerCenteredFogEffect_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerCenteredFogEffect inequality.
        /// </summary>
        [Preserve]
        public static void PlayerCenteredFogEffect_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerRadialVignetteEffect's group, in the same order as the rest.
        /// </summary>
        [Preserve]
        public static void PlayerRadialVignetteEffect_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerRadialVignetteEffect equality.
        /// </summary>
        [Preserve]
        public static void PlayerRadialVignetteEffect_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// PlayerRadialVignetteEffect inequality.
        /// </summary>
        [Preserve]
        public static void PlayerRadialVignetteEffect_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// EffectPooler's group starts with the conversion to bool.
        /// </summary>
        [Preserve]
        public static void EffectPooler_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// EffectPooler equality.
        /// </summary>
        [Preserve]
        public static void EffectPooler_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// EffectPooler inequality.
        /// </summary>
        [Preserve]
        public static void EffectPooler_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// EnemyPooler's group starts with the conversion to bool.
        /// </summary>
        [Preserve]
        public static void EnemyPooler_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// EnemyPooler equality.
        /// </summary>
        [Preserve]
        public static void EnemyPooler_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// EnemyPooler inequality.
        /// </summary>
        [Preserve]
        public static void EnemyPooler_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// ProgressEventCriteriaSO's group starts with the conversion to bool, whose operand type
        /// is UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void ProgressEventCriteriaSO_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// ProgressEventCriteriaSO equality.
        /// </summary>
        [Preserve]
        public static void ProgressEventCriteriaSO_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// ProgressEventCriteriaSO inequality.
        /// </summary>
        [Preserve]
        public static void ProgressEventCriteriaSO_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// QuickStackTracer's group is the last in the class and keeps the same three-stub order.
        /// </summary>
        [Preserve]
        public static void QuickStackTracer_op_Implicit() {
            UnityEngine.Object exists = default;
            if (((bool)(exists))) {
            }
            // <Object, bool> again, matching the one-operand conversion evaluated just above.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), exists);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// QuickStackTracer equality.
        /// </summary>
        [Preserve]
        public static void QuickStackTracer_op_Equality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            if (objA == objB) {
            }
            // Same <Object, Object, bool> invoker as every equality and inequality stub in the
            // class.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
        
        /// <summary>
        /// QuickStackTracer inequality, the final stub.
        /// </summary>
        [Preserve]
        public static void QuickStackTracer_op_Inequality() {
            UnityEngine.Object objA = default;
            UnityEngine.Object objB = default;
            // != on two nulls gives false; the empty block ends the comparison with no effect.
            if (objA != objB) {
            }
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            ((InvokerBase)(invoker)).Invoke(default(object), objA, objB);
            ((InvokerBase)(invoker)).Invoke(default);
        }
    }
}
