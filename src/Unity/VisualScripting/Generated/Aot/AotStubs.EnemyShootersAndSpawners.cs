/*
 * Keeps UnityEngine.Object's ==, != and implicit bool operators, and the StaticFunctionInvoker
 * closed generic types that wrap them, referenced in code so ahead-of-time compiled builds contain
 * them. Every stub follows one pattern. It declares null UnityEngine.Object locals and applies the
 * operator once, so the body calls it. It then builds a StaticFunctionInvoker of the matching
 * shape with null and calls two of its Invoke overloads. [Preserve] on the class and on each
 * method keeps Unity's managed code stripping from removing them. The stubs share no state and
 * need no call order; only their compiled references matter, never their results.
 */
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot {
    [Preserve]
    public partial class AotStubs {
        /// <summary>
        /// The method carries its own [Preserve] as well as the class. The operator and invoker
        /// references inside a body survive only if stripping keeps the method that holds them.
        /// </summary>
        [Preserve]
        public static void MovingDamageOverTimeObject_op_Inequality() {
            // Null locals are enough, because the stub needs the operator's call site compiled,
            // not a meaningful comparison, and null is a legal UnityEngine.Object value.
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // This binds to UnityEngine.Object's overloaded != whatever type the method name's
            // prefix names. With both sides null it evaluates to false, and the discard drops the
            // result.
            _ = value != value2;
            // The type arguments mirror the operator's shape: two UnityEngine.Object parameters
            // and a bool result. Passing null leaves the invoker bound to no method; the stub
            // depends only on this closed generic type being referenced.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Calling the overload that takes the target and both operands, left operand first,
            // brings that Invoke method into the compiled code of this closed type.
            invoker.Invoke(null, value, value2);
            // The target-only overload is referenced too, so both Invoke entry points exist for
            // this instantiation. A static invoker takes null as its target.
            invoker.Invoke(null);
        }
        /// <summary>
        /// This stub covers the implicit UnityEngine.Object-to-bool conversion, which Unity defines
        /// as a check that the object exists and has not been destroyed.
        /// </summary>
        [Preserve]
        public static void MovingSpawner_op_Implicit() {
            UnityEngine.Object value = null;
            // The explicit cast selects that user-defined conversion. The null local converts to
            // false.
            _ = (bool)value;
            // One UnityEngine.Object parameter and a bool result form the second closed type this
            // file relies on. Every _op_Implicit stub below references the same instantiation.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Same steps as the inequality stub, applied to UnityEngine.Object's == operator.
        /// </summary>
        [Preserve]
        public static void MovingSpawner_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // With two null operands Unity's == yields true. Unity's == also treats a destroyed
            // object as equal to null, which a plain reference check would not.
            _ = value == value2;
            // Equality and inequality stubs share StaticFunctionInvoker<UnityEngine.Object,
            // UnityEngine.Object, bool>. Repeating it adds no new instantiation but keeps each
            // stub self-contained.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MovingSpawner_op_Inequality() {
            // The declared type of the locals decides overload resolution. Because both are
            // UnityEngine.Object, this != is Unity's base operator, not any operator the named
            // type might declare.
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Argument order follows the operator's parameters. Swapping value and value2 would
            // still reference the same Invoke method.
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MultiLunge_op_Implicit() {
            UnityEngine.Object value = null;
            // A null UnityEngine.Object converts to false. Under Unity's conversion a destroyed
            // but non-null object converts to false too.
            _ = (bool)value;
            // If the result type were anything other than bool, a different closed type would be
            // referenced and this conversion's wrapper would not be kept.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MultiLunge_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // The discard lets the comparison stand as a statement. The call to the operator stays
            // in the compiled body even though nothing reads it.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MultiLunge_op_Inequality() {
            // Each stub declares fresh locals, so no value or invoker is shared between methods
            // and any one can be removed alone.
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MultiShootPointShooter_op_Implicit() {
            UnityEngine.Object value = null;
            // Evaluates to false for the null local, exactly as in every other conversion stub.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MultiShootPointShooter_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two nulls compare equal here, giving true, which is then discarded.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MultiShootPointShooter_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality on two nulls gives false. Only the presence of the call matters.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ObjectDestroyer_op_Implicit() {
            UnityEngine.Object value = null;
            // Same conversion reference. The type named in the method name does not change which
            // operator binds, since the local is UnityEngine.Object.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ObjectDestroyer_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Unity's == here is the same method every equality stub references. Duplicates cost
            // only method bodies, not new generic types.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ObjectDestroyer_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // To add a stub for a type that declares its own != operator, declare the locals as
            // that type, or this base operator binds again.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PatternShooter_op_Implicit() {
            UnityEngine.Object value = null;
            // Conversion on null yields false and is discarded.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PatternShooter_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Equality of the two null locals gives true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PatternShooter_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality of the two null locals gives false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerFacingScaleController_op_Implicit() {
            UnityEngine.Object value = null;
            // The conversion result is unused. Its call is what stays in the build.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerFacingScaleController_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Both operands null: true, discarded.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PlayerFacingScaleController_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Both operands null: false, discarded.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PredictiveGrenadier_op_Implicit() {
            UnityEngine.Object value = null;
            // The same one-parameter conversion again. Removing this stub alone leaves the
            // conversion referenced by the others.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PredictiveGrenadier_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Equality on nulls gives true. The invoker below mirrors the same two-operand shape.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PredictiveGrenadier_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality on nulls gives false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileRoll_op_Implicit() {
            UnityEngine.Object value = null;
            // Null converts to false here.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileRoll_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two null operands compare equal, so true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileRoll_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two null operands are not unequal, so false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileShooter_op_Implicit() {
            UnityEngine.Object value = null;
            // Conversion of null to bool gives false.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileShooter_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Equality of nulls gives true, discarded.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileShooter_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality of nulls gives false, discarded.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileShooterSpawner_op_Implicit() {
            UnityEngine.Object value = null;
            // Null converts to false, result unused.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileShooterSpawner_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Null equals null under Unity's operator: true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void ProjectileShooterSpawner_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Null versus null gives false for !=.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Shooter_op_Implicit() {
            UnityEngine.Object value = null;
            // Conversion on the null local gives false.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Shooter_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // true for two null operands.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Shooter_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // false for two null operands.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SimpleSpawnOnDeath_op_Implicit() {
            UnityEngine.Object value = null;
            // The conversion references the same operator as every _op_Implicit stub. The method
            // name only labels the stub.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SimpleSpawnOnDeath_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Equality on nulls gives true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SimpleSpawnOnDeath_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality on nulls gives false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SkeletonArmy_op_Implicit() {
            UnityEngine.Object value = null;
            // Null converts to false.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SkeletonArmy_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two nulls compare equal: true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SkeletonArmy_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two nulls are not unequal: false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Slime_op_Implicit() {
            UnityEngine.Object value = null;
            // The cast on null gives false, discarded.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Slime_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // true, discarded.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Slime_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // false, discarded.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SlowEffectProjectile_op_Implicit() {
            UnityEngine.Object value = null;
            // Null converts to false.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SlowEffectProjectile_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Equality of nulls: true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SlowEffectProjectile_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality of nulls: false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Smasher_op_Implicit() {
            UnityEngine.Object value = null;
            // Conversion on null gives false.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Smasher_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two null operands: true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void Smasher_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two null operands: false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SpawnOnDeath_op_Implicit() {
            UnityEngine.Object value = null;
            // The bool conversion on null gives false.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SpawnOnDeath_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Equality of nulls gives true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SpawnOnDeath_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality of nulls gives false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SpeedChangeByDistance_op_Implicit() {
            UnityEngine.Object value = null;
            // Conversion on null gives false, discarded.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SpeedChangeByDistance_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two nulls compare equal: true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void SpeedChangeByDistance_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Two nulls are not unequal: false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void StandalonePredictiveGrenadier_op_Implicit() {
            UnityEngine.Object value = null;
            // Null converts to false.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void StandalonePredictiveGrenadier_op_Equality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Equality of nulls: true.
            _ = value == value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void StandalonePredictiveGrenadier_op_Inequality() {
            UnityEngine.Object value = null;
            UnityEngine.Object value2 = null;
            // Inequality of nulls: false.
            _ = value != value2;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, value, value2);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The last stub covers only the bool conversion. Its body matches every other _op_Implicit
        /// stub, so it keeps the same operator and invoker type.
        /// </summary>
        [Preserve]
        public static void Static_op_Implicit() {
            UnityEngine.Object value = null;
            // As in every conversion stub, the null local converts to false and the result is
            // dropped.
            _ = (bool)value;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // References the target-plus-argument Invoke overload of the one-parameter invoker.
            invoker.Invoke(null, value);
            // References the target-only Invoke overload, with a null target as usual for a static
            // call.
            invoker.Invoke(null);
        }
    }
}
