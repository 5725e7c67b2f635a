/*
 * Keeps Unity's equality, inequality and bool-conversion operators on UnityEngine.Object
 * referenced, along with StaticFunctionInvoker instantiations shaped like them, from methods that
 * Unity's managed code stripping must leave in place, so ahead-of-time builds include code for
 * them. Each method starts from a null object or a pair of nulls, evaluates one operator and
 * discards the result. It then builds an invoker with a null constructor argument and calls Invoke
 * once with the operands and once without. The methods are static and void, keep no state and
 * never call one another. The project type named in each method's name does not appear in that
 * method's body.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve stops Unity's code stripping from removing this method, which nothing calls.
		/// Because the method stays, the operator and the generic invoker type it mentions stay
		/// too. Without the attribute, the stripper could drop the method and everything only it
		/// refers to.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FirstLossSteamAchievementMonitor_op_Equality()
		{
			// The default of a reference type is null, so both operands are null and no object is
			// created or looked up.
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			// Unity's == on two null operands returns true. The discard throws that result away,
			// so this line exists only to reference the operator.
			_ = (left == right);
			// The three type arguments follow the operator's signature: two UnityEngine.Object
			// parameters and a bool result. The constructor gets null rather than a method
			// description, so nothing here fixes which method the invoker targets.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// This is the != counterpart of the stub above and follows the same reasoning about
		/// Preserve and discarded results.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FirstLossSteamAchievementMonitor_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			// Two null operands are not unequal, so this evaluates to false before the discard
			// drops it.
			_ = (left != right);
			// The generic shape matches the equality stub's, because != takes the same two
			// UnityEngine.Object operands and returns bool.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// This stub covers Unity's implicit conversion from UnityEngine.Object to bool. That
		/// conversion is true only for an object that exists and has not been destroyed.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void StageLBCharacterAchievementTrigger_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			// The explicit cast picks the implicit operator. On the null local it yields false.
			_ = (bool)exists;
			// The invoker takes two type arguments here, one fewer than in the equality stubs,
			// which matches the conversion's single parameter and bool result.
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// The body is identical to FirstLossSteamAchievementMonitor_op_Equality; only the method
		/// name differs. If one equality stub's shape changes, the same change is needed in its
		/// siblings to keep the same instantiations referenced.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void StageLBCharacterAchievementTrigger_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			// Unity's == also treats a destroyed object as equal to null, but both operands here
			// are plain null, so the result is true.
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub for the same name as the two methods above. Its body matches every other
		/// inequality stub in this class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void StageLBCharacterAchievementTrigger_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			// With null and null this gives false, the exact negation of the == line in the
			// matching equality stub.
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// The conversion, equality and inequality stubs appear here as a group of three under one
		/// name prefix, as they do for most prefixes in this class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamAchievementsClearAllTrigger_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			// A null UnityEngine.Object converts to false, so a worked case reads exists = null,
			// (bool)exists = false.
			_ = (bool)exists;
			// A new invoker is created for each call of this method and is never stored, so no
			// invoker state carries over between stubs.
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub with the same body as the earlier ones. Only the name differs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamAchievementsClearAllTrigger_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			// The null constructor argument means the invoker has no method description set by
			// this code. It is built so that its closed generic type is referenced.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub whose body matches its siblings'.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamAchievementsClearAllTrigger_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			// The discard keeps the expression from being unused while still producing a call to
			// the != operator.
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Bool-conversion stub for this prefix. As in the others, its local is named exists.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamAchievementStoryTrigger_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			// Evaluating the conversion on null gives false and touches no object, so running this
			// method has no game effect.
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub whose body is identical to the others in this class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamAchievementStoryTrigger_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			// null == null evaluates to true here and is discarded.
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub matching its siblings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamAchievementStoryTrigger_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			// Same invoker shape as every equality and inequality stub: two UnityEngine.Object
			// arguments and a bool result.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Bool-conversion stub for this prefix, with the same body as the earlier conversion
		/// stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamFinalStageAchievementManager_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			// A single-parameter invoker matching the conversion's one operand.
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub whose body matches the other equality stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamFinalStageAchievementManager_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub with the same two null operands as the others.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamFinalStageAchievementManager_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// The local here is named isInitialized rather than exists, but it is still a null
		/// UnityEngine.Object. The conversion therefore yields false whatever the name suggests.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamManager_op_Implicit()
		{
			UnityEngine.Object isInitialized = default(UnityEngine.Object);
			// The cast invokes the same UnityEngine.Object conversion operator as every other
			// conversion stub; the local's name has no effect on which operator is chosen.
			_ = (bool)isInitialized;
			// The invoker receives isInitialized as its one operand in the next call. That operand
			// is null, just like in the exists stubs.
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)isInitialized);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub for this prefix; the body is unchanged from its siblings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamManager_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this prefix, using the same operands and invoker shape as the rest.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamManager_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Bool-conversion stub with the same body as the others.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamShopAchievementManager_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub, identical in body to the other equality stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamShopAchievementManager_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub, identical in body to the other inequality stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamShopAchievementManager_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub. null converts to false, and the result is discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamStageAchievementController_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub whose body is unchanged from its siblings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamStageAchievementController_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub; null != null gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamStageAchievementController_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Bool-conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnitLBAchievementTrigger_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub, same two null operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnitLBAchievementTrigger_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub following the same pattern.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnitLBAchievementTrigger_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub whose body is the same as the others even though the prefix differs in
		/// kind from the earlier ones.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SyncAlphaWithParent_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub with the same invoker shape as all equality and inequality stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SyncAlphaWithParent_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub with the same body as its siblings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SyncAlphaWithParent_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Bool-conversion stub; the conversion of null yields false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ActiveStateTracker_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub whose body is unchanged.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ActiveStateTracker_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub whose body is unchanged.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ActiveStateTracker_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub for this prefix, built with the same single-parameter invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTracker_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub for the same prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTracker_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub for the same prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTracker_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub. Each prefix gets its own method even though the bodies match, so one
		/// method can be removed without affecting another prefix's.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTrackerExample_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub whose body is identical to the others.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTrackerExample_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub whose body is identical to the others.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTrackerExample_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub; as everywhere here, the local is null, so the cast yields false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTrackerReset_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub with the same null operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTrackerReset_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub with the same null operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CharacterRankTrackerReset_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub following the same three-step pattern: a null local, a discarded
		/// operator result, then the invoker and its two Invoke calls.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CreditsRankBasedSceneLoader_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CreditsRankBasedSceneLoader_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void CreditsRankBasedSceneLoader_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub whose body matches the rest.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyKnockbackController_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub; the operator result true is discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyKnockbackController_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub; the operator result false is discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void EnemyKnockbackController_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FinalCharacterRanking_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FinalCharacterRanking_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FinalCharacterRanking_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub whose body is unchanged from the others.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FinalStageDirector_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub whose body is unchanged.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FinalStageDirector_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub whose body is unchanged.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FinalStageDirector_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void GalleryMenuActivator_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void GalleryMenuActivator_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void GalleryMenuActivator_op_Inequality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left != right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Conversion stub for this prefix, with the same null local and single-operand invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void GalleryNotEmptyController_op_Implicit()
		{
			UnityEngine.Object exists = default(UnityEngine.Object);
			_ = (bool)exists;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)exists);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}

		/// <summary>
		/// Equality stub and the last method in the class. Its body matches every other equality
		/// stub: two nulls compared with ==, then the two-parameter invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void GalleryNotEmptyController_op_Equality()
		{
			UnityEngine.Object left = default(UnityEngine.Object);
			UnityEngine.Object right = default(UnityEngine.Object);
			_ = (left == right);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null, (object)left, (object)right);
			((InvokerBase)(object)staticFunctionInvoker).Invoke(null);
		}
	}
}
