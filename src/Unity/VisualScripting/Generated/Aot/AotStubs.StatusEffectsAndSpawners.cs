/*
 * Each public static method here carries Unity's Preserve attribute. Inside its own block, each
 * one builds default UnityEngine.Object locals and applies one operator of that type: the implicit
 * bool conversion, == or !=. It then constructs a StaticFunctionInvoker closed over the matching
 * operand and result types and calls Invoke twice, once with the operands and once with only a
 * null target. No method returns a value, reads shared state or depends on another, so none needs
 * a particular call order. The name prefixes vary, but every body works only on
 * UnityEngine.Object, so the same three operator shapes recur down the class.
 */
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
#pragma warning disable CS0219
public partial class AotStubs
{
    /// <summary>
    /// Preserve tells Unity's managed code stripping to keep this member even though nothing in the
    /// shown code calls it. The stub matters for the types and operators its body names, not for
    /// any result, since it is void.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Spawner1_op_Equality()
    {
        {
            // default for the reference type UnityEngine.Object is null, so both operands start as
            // null references rather than live engine objects.
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            // UnityEngine.Object overloads ==, so this binds to that operator rather than plain
            // reference equality, and with both sides null the result is true. cmp is never read,
            // which is why the file disables warning CS0219 around the class.
            var cmp = a0==a1;
            // The type arguments list the two parameter types first and the result type last,
            // matching the operator's (Object, Object) to bool shape. The constructor receives
            // default, so no concrete method is supplied here.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            // The first argument sits in the target slot and is null because the operator is
            // static. Casting a reference type to object is a plain reference conversion, so no
            // boxing happens for a0 or a1.
            invoker.Invoke(null, (object)a0, (object)a1);
            // This call passes only the target, so it resolves to a different Invoke overload from
            // the two-operand call above. Naming both keeps both overloads referenced for this
            // closed invoker type.
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Same shape as the equality stub but for !=. With two null operands Unity's inequality yields
    /// false, the negation of the equality result.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Spawner1_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            // This binds to UnityEngine.Object's != overload, whose bool result matches
            // System.Boolean, the invoker's last type argument.
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// UnityEngine.Object defines a conversion to bool, and this stub exercises it. Because the
    /// conversion takes one parameter, its invoker lists two type arguments instead of three.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Reposition_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            // The explicit (bool) cast applies Unity's conversion, which reports false for a null
            // reference such as a0. That bool is then boxed into instance, an object local that is
            // never read.
            System.Object instance = (bool)a0;
            // There are two type arguments: the single operand type first and bool as the result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // Only one operand follows the null target, which selects the one-argument Invoke
            // overload rather than the two-argument one used by the comparison stubs.
            invoker.Invoke(null, (object)a0);
            // The target-only call also appears here, so the argument-free overload is named for
            // this two-type-argument invoker as well.
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// This equality stub has a different name prefix, but its body touches only
    /// UnityEngine.Object, so the operator exercised is that type's own == whatever the prefix
    /// says.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Reposition_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Inequality counterpart: with a0 and a1 both null, a0 != a1 evaluates to false.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Reposition_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The nested braces open a scope block, so a0, instance and invoker stay confined to it and
    /// vanish when it closes.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SpawnCharacter_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            // Boxing the bool into System.Object means instance holds a boxed false for this null
            // operand.
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Each stub constructs its own invoker, so nothing is shared across stubs or across calls to
    /// the same stub.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SpawnCharacter_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Both operands are default, so the != step reads no engine object and depends on no scene
    /// state.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SpawnCharacter_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// This conversion stub is built the same way as the others: one UnityEngine.Object operand, a
    /// bool result and a two-type-argument invoker.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SpawnPointRespawner_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// StaticFunctionInvoker&lt;Object, Object, Boolean&gt; is the same closed type in every
    /// equality and inequality stub here. Only the operator on the cmp line differs between those
    /// stubs.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SpawnPointRespawner_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The only change from the stub above is != in place of ==; the invoker lines are unchanged.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SpawnPointRespawner_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// Invoke gets a null target because the conversion is static and has no instance to run on.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void ImageSetter_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The locals are typed as UnityEngine.Object, not as the type named by the prefix, so overload
    /// resolution picks UnityEngine.Object's == operator.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void ImageSetter_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// cmp holds false for two null operands and is discarded when the block ends.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void ImageSetter_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// With a0 null, (bool)a0 is false, so instance ends up holding a boxed false.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StackTracerExample_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Both Invoke calls pass null as their first argument, the target slot for a static member.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StackTracerExample_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Inequality stub. System.Boolean here and bool in the conversion stubs are the same type, so
    /// the comparison invokers differ from the conversion ones only in arity.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StackTracerExample_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// Removing the Preserve attribute would leave this uncalled method open to removal by Unity's
    /// code stripping.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StackTracerIntegrationHelper_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The direct == expression and the invoker name the same signature, so one stub covers both
    /// the operator use and its invoker form.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StackTracerIntegrationHelper_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The explicit (object) casts make each argument's static type object at the Invoke call,
    /// independent of the operand's declared type.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StackTracerIntegrationHelper_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The method is public static and void, so it can be called without an instance, though
    /// nothing in the shown code calls it.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void DamageOverTimeHandler_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// If one operand were a live object and the other null, == would give false. With both
    /// default, the result is true.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void DamageOverTimeHandler_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The invoker receives default, so this code binds no method to it.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void DamageOverTimeHandler_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The bool result feeds nothing beyond the boxing assignment into instance.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The pattern is again default operands, then ==, then an invoker whose last type argument is
    /// the bool result.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Inequality stub; swapping the operands would not change the result, since both are null.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// For the conversion, the invoker's first type argument is the operand type and its second is
    /// bool.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusEffectManager_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Equality stub; cmp is computed but unused, and CS0219 stays suppressed until the restore
    /// directive after the class.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusEffectManager_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Same closed comparison invoker as the other inequality stubs, constructed fresh inside this
    /// block.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusEffectManager_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The boxed result in instance goes out of scope with the block and is not passed anywhere.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusFX_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Equality between two null UnityEngine.Object values yields true, the same result a
    /// null-to-null reference check would give.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusFX_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Inequality stub; the two Invoke calls follow the same order as in every other stub: full
    /// arguments first, then target only.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StatusFX_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The implicit-conversion stub shape here matches the earlier conversion stubs line for line.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BurnEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Two default operands, Unity's ==, and a three-type-argument invoker called with and without
    /// operands.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BurnEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// != with both sides null gives false; the invoker repeats the comparison signature.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void BurnEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The conversion of a null UnityEngine.Object gives false, and that value is boxed into
    /// instance.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CorpseExplodeEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The block scope lets each stub reuse the local names a0, a1, cmp and invoker without
    /// clashing.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CorpseExplodeEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Inequality stub; its operator line is the only text that separates it from the equality stub
    /// above.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CorpseExplodeEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The single-operand Invoke overload is reached by passing a0 after the null target.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CurseEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Equality stub; only the method name ties it to its prefix, since the body names
    /// UnityEngine.Object alone.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CurseEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// != between two nulls evaluates to false, and nothing reads the result.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CurseEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// Unity's bool conversion maps the null a0 to false here.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void PoisonEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Equality stub with the same invoker type and the same pair of Invoke calls as the other
    /// comparisons.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void PoisonEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// The inequality operator is resolved on UnityEngine.Object because both locals are declared
    /// with that type.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void PoisonEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// Same one-operand invoker with a bool result; its target-only Invoke call comes last.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SlowEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Both operands are null, so == returns true.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SlowEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Inequality stub; Preserve keeps it from being stripped even though nothing in the shown code
    /// calls it.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void SlowEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The (bool) cast of the null operand gives false, which is then boxed into instance.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StunEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Equality stub; the invoker's three type arguments are the two operand types and
    /// System.Boolean, in that order.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StunEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// != on two default operands gives false; the invoker is built and called in the same order as
    /// in the other stubs.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void StunEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The conversion stub shape is repeated, with only the method name changed.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void TripleEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Equality stub; passing a0 and a1 through the invoker uses the same values as the direct ==
    /// just before it.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void TripleEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Inequality stub; cmp is false for two nulls and stays unused.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void TripleEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The boxed false in instance is discarded with the block.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void VulnerableEffect_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Unity's == on two default operands returns true.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void VulnerableEffect_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// This inequality stub ends with the target-only call, like the others.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void VulnerableEffect_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// The one-operand invoker with a bool result is named here, and both of its Invoke overloads
    /// are called.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CombatAchievementMonitor_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// Equality stub whose invoker is again the shared closed comparison type.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CombatAchievementMonitor_op_Equality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0==a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }

    /// <summary>
    /// With both operands null, != yields false; the rest of the block matches the other inequality
    /// stubs.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void CombatAchievementMonitor_op_Inequality()
    {
        {
            UnityEngine.Object a0 = default;
            UnityEngine.Object a1 = default;
            var cmp = a0!=a1;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
            invoker.Invoke(null, (object)a0, (object)a1);
            invoker.Invoke(null);
        }
    }
    /// <summary>
    /// This conversion stub is the last member of the class. The restore directive after the class
    /// ends the CS0219 suppression, so it covers only these stubs.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void FirstLossSteamAchievementMonitor_op_Implicit()
    {
        {
            UnityEngine.Object a0 = default;
            System.Object instance = (bool)a0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, (object)a0);
            invoker.Invoke(null);
        }
    }
}
#pragma warning restore CS0219
}
