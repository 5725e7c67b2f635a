/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators present for
 * ahead-of-time compilation, together with the StaticFunctionInvoker generic types that match
 * their signatures. Each stub declares null UnityEngine.Object locals, applies one operator to
 * them and discards the result. It then builds an invoker typed to that operator's signature and
 * calls both of its Invoke forms, so the operator and the invoker instantiation are referenced
 * from code. The stubs share no state and need no call order. The prefix in each method name never
 * changes the operand type, which is UnityEngine.Object in all of them.
 */
namespace Unity.VisualScripting.Generated.Aot {
    #pragma warning disable 219
    
    public partial class AotStubs {
        /// <summary>
        /// Preserve tells Unity's managed code stripping to keep this method, and so the operator
        /// and generic types its body names. Nothing in this file calls it.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void SpawnWavePattern_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Both locals are null, so UnityEngine.Object's overloaded == returns true. The
            // discard keeps the operator call in the compiled body and drops the value.
            _ = left == right;
            // The type arguments mirror the operator's signature: two UnityEngine.Object operands
            // and a bool result. The constructor is given null, so this references the closed
            // generic type and its constructor without naming a member to wrap.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The first argument is the target, null because the operator is static and has no
            // instance. Left and right fill the two typed parameter slots.
            invoker.Invoke(null, left, right);
            // A call with only the target references the invoker's other call shape, so both forms
            // are compiled for this instantiation.
            invoker.Invoke(null);
        }
        
        [UnityEngine.Scripting.Preserve()]
        public static void SpawnWavePattern_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Unity's != is the negation of its ==, so two null operands give false here.
            _ = left != right;
            // Inequality has the same signature as equality, (Object, Object) to bool, so it
            // closes the invoker over the same three type arguments.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The bool conversion takes one operand, so this stub declares a single target local where
        /// the comparison stubs declare a left and right pair.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void SpawnWavePattern1_op_Implicit() {
            UnityEngine.Object target = null;
            // The cast runs UnityEngine.Object's bool operator, which is false for null or for an
            // object Unity has destroyed. With target null the result is false.
            _ = (bool)target;
            // Two type arguments match the conversion: one UnityEngine.Object in, one bool out.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // After the null static target comes the single operand, matching the invoker's one
            // typed parameter.
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The name prefix differs from the stubs above, but the operands are still typed
        /// UnityEngine.Object, so this references the same equality operator and invoker
        /// instantiation.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void SpawnWavePattern1_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The body only creates locals and discards results. It returns nothing and writes no
        /// field or shared state.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void SpawnWavePattern1_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Converting a null UnityEngine.Object to bool does not throw, because Unity's operator
        /// treats a missing object as false. This stub therefore needs no live object.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void SpinCharge_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// UnityEngine.Object overloads ==, so the compiled body holds a call to its op_Equality
        /// method instead of a plain reference comparison.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void SpinCharge_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The != here compiles to a call to UnityEngine.Object's op_Inequality, and the invoker
        /// below is typed to match it.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void SpinCharge_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The conversion result is discarded, and the invoker below receives the same null target
        /// local as its single operand.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void VisualEffectSpawner_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Unity's equality also treats a destroyed object as equal to null. So left == right would
        /// be true for one null and one destroyed operand, as well as for the two nulls used here.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void VisualEffectSpawner_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// With two null operands this inequality evaluates to false, the opposite of the equality
        /// stub with the same prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void VisualEffectSpawner_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// As in the other conversion stubs, the invoker's type arguments are UnityEngine.Object
        /// and bool, whatever the prefix in the method name.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void WebAmbushPatternEndTrigger_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Each equality stub repeats the same steps: declare operands, apply the operator, build
        /// the invoker, call its two forms. Only the method name differs.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void WebAmbushPatternEndTrigger_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// This inequality stub differs from its neighbours only by name, so its body references
        /// exactly what the earlier inequality stubs reference.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void WebAmbushPatternEndTrigger_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The stub is public and static, so it can be reached without an instance of the partial
        /// class. The attribute above it keeps it through stripping.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BossRoomProtected_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        [UnityEngine.Scripting.Preserve()]
        public static void BossRoomProtected_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // With left and right both null, the comparison yields true; the invoker is then given
            // those same two nulls.
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Applies != to two nulls, giving false, before closing the invoker over (Object, Object,
        /// bool) exactly as the equality stub does.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BossRoomProtected_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The one-operand invoker, StaticFunctionInvoker with two type arguments, is a different
        /// instantiation from the three-argument one used by the comparison stubs. The conversion
        /// stubs therefore reference a separate type.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void CentralizedDeathManager_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Passing target, null here, fills the invoker's one typed parameter after the static
            // target.
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The discard assignment turns the == expression into a statement while keeping its
        /// operator call. A bare comparison is not a valid C# statement.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void CentralizedDeathManager_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The operands are fixed at null, so the comparison outcome is constant: false.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void CentralizedDeathManager_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The cast is written explicitly even though Unity's operator is implicit. Either form
        /// calls the same op_Implicit method.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void CommonDeathAnimation_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Two nulls in, true out: the equality result here is the same constant as in the other
        /// equality stubs, and it is discarded.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void CommonDeathAnimation_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The operator yields false for the two null locals, and the invoker is typed and called
        /// as in the inequality stubs above.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void CommonDeathAnimation_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Each stub declares its own invoker local and nothing is cached between stubs, so they
        /// can be called in any order or not at all.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ComponentDisabler_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The equality operator is static on UnityEngine.Object, which is why its invoker is a
        /// static-function invoker called with a null target.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ComponentDisabler_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// != on two nulls gives false. The result is discarded and the invoker is given the same
        /// operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ComponentDisabler_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The Editor suffix in the name does not change the body, which still references
        /// UnityEngine.Object's bool conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ComponentDisablerEditor_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The locals are typed UnityEngine.Object, not a derived class, so overload resolution
        /// picks the operator declared on UnityEngine.Object directly.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ComponentDisablerEditor_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The invoker's three type arguments follow its parameter order: first operand, second
        /// operand, then the bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ComponentDisablerEditor_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// A null target converts to false; a live, undestroyed object would convert to true under
        /// the same operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void DeathAnimationManager_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Unity's equality compares the underlying objects, so two references to one object
        /// compare equal. Null against null, as here, is also true.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void DeathAnimationManager_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// This stub's constant operands give an inequality result of false, the same as in the
        /// other != stubs in the file.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void DeathAnimationManager_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The conversion invoker is constructed with null and then called twice: once with the
        /// target and operand, once with the target alone.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void FireBreath_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Equality on the two null locals gives true, which is discarded. The invoker then
        /// references the same operator signature for the static call path.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void FireBreath_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Apart from the name, this matches the inequality stubs above statement for statement.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void FireBreath_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Both Invoke calls pass null as the target, consistent with the wrapped operator being
        /// static and needing no instance.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void EnemyAnimator_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        [UnityEngine.Scripting.Preserve()]
        public static void EnemyAnimator_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Equality with the null locals evaluates to true; nothing reads the discarded value.
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// != gives false for the null pair. This stub and the equality stub above it use the same
        /// invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void EnemyAnimator_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The target local stays null throughout; no object is created, found or destroyed by this
        /// stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void AcceleratingEnemy_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// References op_Equality and the (Object, Object, bool) invoker, as the other equality
        /// stubs do.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void AcceleratingEnemy_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The inequality result for two nulls is false, and the invoker below is closed over the
        /// same types as for equality.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void AcceleratingEnemy_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Converts null to false, then passes that same null to the invoker's one-operand call.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void AreaBombardier_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Only UnityEngine.Object's operator is named here, even though the method name carries
        /// another prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void AreaBombardier_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// With both operands null, != yields false. The two Invoke calls below cover the
        /// argument-carrying and target-only forms.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void AreaBombardier_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The conversion stub references op_Implicit and the two-type-argument invoker. The result
        /// of the cast is not kept.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ArmyDrone_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Two null operands make == true, the same constant as in the other equality stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ArmyDrone_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The invoker receives the same null left and right that the != expression just compared.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ArmyDrone_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// A null UnityEngine.Object converts to false here, and the single-operand invoker is then
        /// referenced through both of its call forms.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BoundedBurstMovement_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The comparison is evaluated on null locals, so its outcome is fixed at true and
        /// independent of any scene state.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BoundedBurstMovement_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// != yields false for the null pair; the discard keeps the operator call without storing
        /// the result.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BoundedBurstMovement_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The cast and the invoker both use UnityEngine.Object as the operand type, keeping the
        /// stub's references consistent with the conversion's signature.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BurstSpeedEnemy_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Equality on two nulls gives true. The invoker's type arguments list the two operands
        /// first and the bool result last.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BurstSpeedEnemy_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The inequality stub mirrors the equality stub above it, with != in place of == and false
        /// as the discarded result.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void BurstSpeedEnemy_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Converting the null target gives false; the invoker then takes the null static target
        /// followed by that operand.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ChainSpawningProjectile_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// As elsewhere, the name prefix leaves the operand type at UnityEngine.Object, so this
        /// references the shared equality operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ChainSpawningProjectile_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// != on the null locals is false, and the invoker closed over (Object, Object, bool) is
        /// referenced through both call shapes.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void ChainSpawningProjectile_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// The conversion is applied to a null target, giving false. Only the references to
        /// op_Implicit and the two-argument invoker remain in the body.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void Charger_op_Implicit() {
            UnityEngine.Object target = null;
            _ = (bool)target;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, target);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Two null operands compare equal under Unity's ==, giving true, which is discarded before
        /// the invoker is built.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void Charger_op_Equality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left == right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        
        /// <summary>
        /// Like the other inequality stubs, it applies != to two null UnityEngine.Object locals,
        /// yielding false, and references the (Object, Object, bool) invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve()]
        public static void Charger_op_Inequality() {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            _ = left != right;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
    }
    
    #pragma warning restore 219
}
