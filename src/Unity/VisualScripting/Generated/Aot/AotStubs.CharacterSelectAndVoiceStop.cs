/*
 * Keeps UnityEngine.Object's equality, inequality and implicit bool operators, and the
 * StaticFunctionInvoker generic types that wrap them, available in ahead-of-time builds by naming
 * each one inside a static method marked [Preserve]. Every stub follows the same recipe: declare
 * UnityEngine.Object locals set to default, apply the operator once and throw the result away,
 * then build a StaticFunctionInvoker whose type arguments match that operator's signature and call
 * two Invoke overloads on it. Stubs come in groups named after scene components, but every operand
 * is typed as UnityEngine.Object, so each group refers to the same operator methods. The names
 * only keep the stubs distinct; the stubs share no state and their order does not matter.
 */
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot {
    public partial class AotStubs {
        /// <summary>
        /// [Preserve] tells Unity's managed code stripping to keep this method, and with it every
        /// type and member its body refers to. Nothing in this class calls the stub, so without the
        /// attribute it could be stripped along with the generic types it exists to hold on to.
        /// </summary>
        [Preserve]
        public static void SpriteOpacityController_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            // The type arguments (Object, Object, bool) match the operator's two operands and its
            // bool result, so this is the closed generic type used when == is run through a
            // StaticFunctionInvoker. The constructor only gets default, so no real method is
            // passed in here.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Both calls pass null as the target, which fits a static operator that needs no
            // instance. The first call goes to the overload with typed operands and the second to
            // a one-argument overload, so both entry points stay in the build.
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void SpriteOpacityController_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            // This has the same invoker shape as the equality stub, because != also takes two
            // Object operands and returns bool. Just above, a != b on two null defaults gives
            // false, but that value is never read.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Pairing both Invoke calls in every stub keeps the set of referenced overloads the
            // same from group to group, so no operator is kept through only one path.
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void TilemapPrefabPainter_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The implicit conversion has one operand and a bool result, so this invoker takes two
            // type arguments, (Object, bool), not three. Here the local b is the invoker, while in
            // the equality stubs b is the second operand.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // The operand a is null, so the earlier (bool)a gives false. The typed overload gets
            // that same null operand, and the one-argument overload gets only the target.
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void TilemapPrefabPainter_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            // `a == b;` on its own is not a valid C# statement, because only assignments, calls
            // and a few other expressions can stand alone. Assigning to the discard `_` makes the
            // operator use legal without adding a variable that is never read.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void TilemapPrefabPainter_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            // With both operands null, a != b gives false and the matching a == b gives true.
            // Neither result affects anything, since each is thrown away.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void TilemapPrefabPainterEditor_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // `default` for a reference type such as UnityEngine.Object is null, so every operand
            // in these stubs starts as null and no scene object or asset is needed to run the
            // body.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void TilemapPrefabPainterEditor_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            // UnityEngine.Object overloads == so that an object whose native side has been
            // destroyed compares equal to null. That overload, not reference equality, is the one
            // this stub refers to.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void TilemapPrefabPainterEditor_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void WallColliderSetup_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // UnityEngine.Object's implicit bool gives false for both a null reference and a
            // destroyed object. That is why the converted value of the default operand is false.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void WallColliderSetup_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            // The invoker is a local that is built and used only inside this method, so nothing is
            // kept between stubs or between calls.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void WallColliderSetup_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void WinCondition_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // Each stub is public, static, void and takes no parameters. Those are the conditions
            // that let it be named here with no instance and no arguments.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void WinCondition_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            // The operator is typed on UnityEngine.Object, so this stub refers to exactly the same
            // == method as the SpriteOpacityController and TilemapPrefabPainter groups. The only
            // thing that differs is the method name.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void WinCondition_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }


        [Preserve]
        public static void CharacterSelectButton_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // Only the three-argument overload receives the operand. The one-argument call passes
            // the null target alone and nothing is converted.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void CharacterSelectButton_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void CharacterSelectButton_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void CharacterSelectManager_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // A new group copied from these needs its own method names, since two static methods
            // with the same name and no parameters cannot both exist in one class. The bodies can
            // stay identical.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void CharacterSelectManager_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void CharacterSelectManager_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void CharacterSelectNpcMessageDisplay_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // When a == b is evaluated, both operands are still their default values, because no
            // line in any stub assigns to a or b after it is declared.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void CharacterSelectNpcMessageDisplay_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void CharacterSelectNpcMessageDisplay_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void CharacterSelector_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The statement order matters only within a single line: the locals must be declared
            // before the discard expression reads them, and the invoker must be built before
            // Invoke is called on it.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void CharacterSelector_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void CharacterSelector_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void FinalStageCharacterScriptableObject_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The conversion cast (bool)a resolves to UnityEngine.Object's implicit operator even
            // though it is written as an explicit cast. An explicit cast may use an implicit
            // conversion, so the operator referenced is the implicit one the stub is named for.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void FinalStageCharacterScriptableObject_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void FinalStageCharacterScriptableObject_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void StageManager_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The constructor receives default, so the invoker type is named and built without
            // being given a real method. The stub only needs the closed generic type to exist.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void StageManager_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void StageManager_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void StageUnavailableCharacterHandler_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The discard keeps the conversion as a plain statement whose result is ignored. The
            // bool never reaches the invoker, which gets the raw operand instead.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void StageUnavailableCharacterHandler_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void StageUnavailableCharacterHandler_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void MovementInterceptor_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // Every operator this group uses is inherited from UnityEngine.Object's overloads. No
            // member of the component named in the method name is used here.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void MovementInterceptor_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void MovementInterceptor_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void AggressiveVoiceStop_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The null target in each Invoke call matches how a static operator is called: there
            // is no receiver object, so the target slot carries nothing.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void AggressiveVoiceStop_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void AggressiveVoiceStop_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void AlwaysStopVoiceOnPrint_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The invoker's generic arguments give the operand type first and the result type
            // last. Reordering them would describe a different signature and no longer match the
            // conversion used above.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void AlwaysStopVoiceOnPrint_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void AlwaysStopVoiceOnPrint_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void ComprehensiveVoiceStopManager_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // When a != b is evaluated, both sides are null, so UnityEngine.Object's inequality
            // returns false, the opposite of the equality stub in the same group.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void ComprehensiveVoiceStopManager_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void ComprehensiveVoiceStopManager_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void ConservativeVoiceStop_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // Keeping three stubs per group, one each for implicit conversion, equality and
            // inequality, means all three operator shapes stay referenced no matter which group's
            // name is looked up.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void ConservativeVoiceStop_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void ConservativeVoiceStop_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void DialogueTrigger_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // This stub does not depend on any other stub, so removing or adding a group changes
            // nothing for the rest.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void DialogueTrigger_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void DialogueTrigger_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void ForceVoiceStopOnPrint_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // The typed Invoke call receives the same a, still null, that was converted just
            // above. The conversion and the invoker therefore see the same operand value.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void ForceVoiceStopOnPrint_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
        [Preserve]
        public static void ForceVoiceStopOnPrint_op_Inequality() { UnityEngine.Object a = default, b = default; _ = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }

        [Preserve]
        public static void ImprovedVoiceStopOnDismissal_op_Implicit() { UnityEngine.Object a = default; _ = (bool)a;
            // As in the other implicit stubs, a is null, so the discarded conversion gives false
            // and the typed Invoke call is given that same null operand.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            b.Invoke(null, a); b.Invoke(null); }
        [Preserve]
        public static void ImprovedVoiceStopOnDismissal_op_Equality() { UnityEngine.Object a = default, b = default; _ = a == b;
            // Here b is the second operand and c the invoker, which is why this equality stub
            // names its invoker c while the implicit stub above names its invoker b.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            c.Invoke(null, a, b); c.Invoke(null); }
    }
}
