namespace Unity.VisualScripting.Generated.Aot
{
	using System;
	using UnityEngine;
	using UnityEngine.Scripting;
	using Object = UnityEngine.Object;
	
	#pragma warning disable 219 // variable assigned but not used.
	#pragma warning disable 168 // variable declared but not used.
	
	public partial class AotStubs
	{
		[Preserve]
		public static void GameManagerSwitch_op_Inequality()
		{
			Object gameManagerSwitch = null; Object second = null;
			_ = gameManagerSwitch != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, gameManagerSwitch, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void GameStart_op_Implicit()
		{
			Object gameStart = null;
			_ = (bool) gameStart;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, gameStart);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void GameStart_op_Equality()
		{
			Object gameStart = null; Object second = null;
			_ = gameStart == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, gameStart, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void GameStart_op_Inequality()
		{
			Object gameStart = null; Object second = null;
			_ = gameStart != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, gameStart, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void GameStateController_op_Implicit()
		{
			Object gameStateController = null;
			_ = (bool) gameStateController;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, gameStateController);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void GameStateController_op_Equality()
		{
			Object gameStateController = null; Object second = null;
			_ = gameStateController == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, gameStateController, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void GameStateController_op_Inequality()
		{
			Object gameStateController = null; Object second = null;
			_ = gameStateController != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, gameStateController, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void JoeyDown_op_Implicit()
		{
			Object joeyDown = null;
			_ = (bool) joeyDown;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, joeyDown);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void JoeyDown_op_Equality()
		{
			Object joeyDown = null; Object second = null;
			_ = joeyDown == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, joeyDown, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void JoeyDown_op_Inequality()
		{
			Object joeyDown = null; Object second = null;
			_ = joeyDown != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, joeyDown, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void JoeyDownEndGame_op_Implicit()
		{
			Object joeyDownEndGame = null;
			_ = (bool) joeyDownEndGame;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, joeyDownEndGame);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void JoeyDownEndGame_op_Equality()
		{
			Object joeyDownEndGame = null; Object second = null;
			_ = joeyDownEndGame == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, joeyDownEndGame, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void JoeyDownEndGame_op_Inequality()
		{
			Object joeyDownEndGame = null; Object second = null;
			_ = joeyDownEndGame != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, joeyDownEndGame, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PlayerDamageCoordinator_op_Implicit()
		{
			Object playerDamageCoordinator = null;
			_ = (bool) playerDamageCoordinator;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, playerDamageCoordinator);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PlayerDamageCoordinator_op_Equality()
		{
			Object playerDamageCoordinator = null; Object second = null;
			_ = playerDamageCoordinator == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, playerDamageCoordinator, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PlayerDamageCoordinator_op_Inequality()
		{
			Object playerDamageCoordinator = null; Object second = null;
			_ = playerDamageCoordinator != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, playerDamageCoordinator, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PrefabManager_op_Implicit()
		{
			Object prefabManager = null;
			_ = (bool) prefabManager;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, prefabManager);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PrefabManager_op_Equality()
		{
			Object prefabManager = null; Object second = null;
			_ = prefabManager == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, prefabManager, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PrefabManager_op_Inequality()
		{
			Object prefabManager = null; Object second = null;
			_ = prefabManager != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, prefabManager, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void SaveCurrency_op_Implicit()
		{
			Object saveCurrency = null;
			_ = (bool) saveCurrency;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, saveCurrency);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void SaveCurrency_op_Equality()
		{
			Object saveCurrency = null; Object second = null;
			_ = saveCurrency == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, saveCurrency, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void SaveCurrency_op_Inequality()
		{
			Object saveCurrency = null; Object second = null;
			_ = saveCurrency != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, saveCurrency, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void SceneLoadingDebugger_op_Implicit()
		{
			Object sceneLoadingDebugger = null;
			_ = (bool) sceneLoadingDebugger;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, sceneLoadingDebugger);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void SceneLoadingDebugger_op_Equality()
		{
			Object sceneLoadingDebugger = null; Object second = null;
			_ = sceneLoadingDebugger == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, sceneLoadingDebugger, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void SceneLoadingDebugger_op_Inequality()
		{
			Object sceneLoadingDebugger = null; Object second = null;
			_ = sceneLoadingDebugger != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, sceneLoadingDebugger, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void LinkComponentEnabler_op_Implicit()
		{
			Object linkComponentEnabler = null;
			_ = (bool) linkComponentEnabler;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, linkComponentEnabler);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void LinkComponentEnabler_op_Equality()
		{
			Object linkComponentEnabler = null; Object second = null;
			_ = linkComponentEnabler == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, linkComponentEnabler, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void LinkComponentEnabler_op_Inequality()
		{
			Object linkComponentEnabler = null; Object second = null;
			_ = linkComponentEnabler != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, linkComponentEnabler, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void LocalizationManager_op_Implicit()
		{
			Object localizationManager = null;
			_ = (bool) localizationManager;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, localizationManager);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void LocalizationManager_op_Equality()
		{
			Object localizationManager = null; Object second = null;
			_ = localizationManager == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, localizationManager, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void LocalizationManager_op_Inequality()
		{
			Object localizationManager = null; Object second = null;
			_ = localizationManager != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, localizationManager, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PromoScreenshotHelper_op_Implicit()
		{
			Object promoScreenshotHelper = null;
			_ = (bool) promoScreenshotHelper;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, promoScreenshotHelper);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PromoScreenshotHelper_op_Equality()
		{
			Object promoScreenshotHelper = null; Object second = null;
			_ = promoScreenshotHelper == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, promoScreenshotHelper, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PromoScreenshotHelper_op_Inequality()
		{
			Object promoScreenshotHelper = null; Object second = null;
			_ = promoScreenshotHelper != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, promoScreenshotHelper, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ManualLB_op_Implicit()
		{
			Object manualLB = null;
			_ = (bool) manualLB;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, manualLB);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ManualLB_op_Equality()
		{
			Object manualLB = null; Object second = null;
			_ = manualLB == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, manualLB, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ManualLB_op_Inequality()
		{
			Object manualLB = null; Object second = null;
			_ = manualLB != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, manualLB, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void BaseMapGenerator_op_Implicit()
		{
			Object baseMapGenerator = null;
			_ = (bool) baseMapGenerator;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, baseMapGenerator);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void BaseMapGenerator_op_Equality()
		{
			Object baseMapGenerator = null; Object second = null;
			_ = baseMapGenerator == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, baseMapGenerator, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void BaseMapGenerator_op_Inequality()
		{
			Object baseMapGenerator = null; Object second = null;
			_ = baseMapGenerator != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, baseMapGenerator, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void BaseMapGeneratorEditor_op_Implicit()
		{
			Object baseMapGeneratorEditor = null;
			_ = (bool) baseMapGeneratorEditor;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, baseMapGeneratorEditor);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void BaseMapGeneratorEditor_op_Equality()
		{
			Object baseMapGeneratorEditor = null; Object second = null;
			_ = baseMapGeneratorEditor == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, baseMapGeneratorEditor, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void BaseMapGeneratorEditor_op_Inequality()
		{
			Object baseMapGeneratorEditor = null; Object second = null;
			_ = baseMapGeneratorEditor != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, baseMapGeneratorEditor, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ChunkOptimizer_op_Implicit()
		{
			Object chunkOptimizer = null;
			_ = (bool) chunkOptimizer;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, chunkOptimizer);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ChunkOptimizer_op_Equality()
		{
			Object chunkOptimizer = null; Object second = null;
			_ = chunkOptimizer == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, chunkOptimizer, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ChunkOptimizer_op_Inequality()
		{
			Object chunkOptimizer = null; Object second = null;
			_ = chunkOptimizer != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, chunkOptimizer, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ChunkTrigger_op_Implicit()
		{
			Object chunkTrigger = null;
			_ = (bool) chunkTrigger;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, chunkTrigger);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ChunkTrigger_op_Equality()
		{
			Object chunkTrigger = null; Object second = null;
			_ = chunkTrigger == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, chunkTrigger, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void ChunkTrigger_op_Inequality()
		{
			Object chunkTrigger = null; Object second = null;
			_ = chunkTrigger != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, chunkTrigger, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void MapController_op_Implicit()
		{
			Object mapController = null;
			_ = (bool) mapController;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, mapController);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void MapController_op_Equality()
		{
			Object mapController = null; Object second = null;
			_ = mapController == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, mapController, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void MapController_op_Inequality()
		{
			Object mapController = null; Object second = null;
			_ = mapController != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, mapController, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void OptimizedObjectSpawnMonitor_op_Implicit()
		{
			Object optimizedObjectSpawnMonitor = null;
			_ = (bool) optimizedObjectSpawnMonitor;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, optimizedObjectSpawnMonitor);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void OptimizedObjectSpawnMonitor_op_Equality()
		{
			Object optimizedObjectSpawnMonitor = null; Object second = null;
			_ = optimizedObjectSpawnMonitor == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, optimizedObjectSpawnMonitor, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void OptimizedObjectSpawnMonitor_op_Inequality()
		{
			Object optimizedObjectSpawnMonitor = null; Object second = null;
			_ = optimizedObjectSpawnMonitor != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, optimizedObjectSpawnMonitor, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PropRandomizer_op_Implicit()
		{
			Object propRandomizer = null;
			_ = (bool) propRandomizer;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, propRandomizer);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PropRandomizer_op_Equality()
		{
			Object propRandomizer = null; Object second = null;
			_ = propRandomizer == second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, propRandomizer, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void PropRandomizer_op_Inequality()
		{
			Object propRandomizer = null; Object second = null;
			_ = propRandomizer != second;
			StaticFunctionInvoker<Object, Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, propRandomizer, second);
			aotStaticFunctionInvoker.Invoke(null);
		}
		[Preserve]
		public static void SpriteOpacityController_op_Implicit()
		{
			Object spriteOpacityController = null;
			_ = (bool) spriteOpacityController;
			StaticFunctionInvoker<Object, bool> aotStaticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(null);
			aotStaticFunctionInvoker.Invoke(null, spriteOpacityController);
			aotStaticFunctionInvoker.Invoke(null);
		}
	}
}
