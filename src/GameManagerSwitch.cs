/*
 * Forwards scene changes, loading recovery, quitting, saving, progress and gallery records to the
 * GameManager, PlayerDataHolder, RestorePointManager and GallerySave singletons through public
 * methods taking at most one string. The scene and loading methods use GameManager.Instance
 * directly and need it to exist. The restore, save, progress and gallery methods test their
 * singleton first and log a message when it is absent. No state is kept here, so each call acts on
 * its own.
 */
using UnityEngine;

public class GameManagerSwitch : MonoBehaviour
{
    /// <summary>
    /// ゲーム開始時の初期化
    /// </summary>
    public void StartNewGame()
    {
        // Like the scene methods below, this uses the singleton without a null test, so a missing
        // PlayerDataHolder raises a NullReferenceException here.
        PlayerDataHolder.Instance.InitializeNewGame();
    }
    /// <summary>
    /// シーンのみ変更する場合
    /// </summary>
    /// <param name="sceneName"></param>
    public void ChangeSceneSwitch(string sceneName)
    {
        GameManager.Instance.ChangeScene(sceneName);
    }

    /// <summary>
    /// ローディング付き
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadSceneSwitch(string sceneName)
    {
        GameManager.Instance.ChangeSceneWithLoading(sceneName);
    }

    /// <summary>
    /// 会話シーンに飛ばす
    /// </summary>
    /// <param name="scriptName"></param>
    public void AVGSwitch(string scriptName)
    {
        GameManager.Instance.ChangeSceneWithScript(scriptName);
    }

    /// <summary>
    /// シーンのみ変更する場合フェードアウトフェードインをつける
    /// </summary>
    /// <param name="sceneName"></param>
    public void ChangeSceneSwitchFade(string sceneName)
    {
        GameManager.Instance.ChangeSceneWithFade(sceneName);
    }

    /// <summary>
    /// ローディング付きフェードアウトフェードイン付き
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadSceneSwitchFade(string sceneName)
    {
        GameManager.Instance.ChangeSceneWithLoadingAndFade(sceneName);
    }

    /// <summary>
    /// 会話シーンに飛ばす時フェードアウトフェードイン付き
    /// </summary>
    /// <param name="scriptName"></param>
    public void AVGSwitchFade(string scriptName)
    {
        GameManager.Instance.ChangeSceneWithScriptAndFade(scriptName);
    }
    
    /// <summary>
    /// 問題が発生した時の緊急回避用：単純なシーン変更（推奨）
    /// </summary>
    /// <param name="sceneName"></param>
    public void EmergencyChangeScene(string sceneName)
    {
        GameManager.Instance.EmergencyChangeScene(sceneName);
    }
    
    /// <summary>
    /// 緊急用：フェードアウトインでシーン変更
    /// </summary>
    /// <param name="sceneName"></param>
    public void EmergencyChangeSceneWithFade(string sceneName)
    {
        GameManager.Instance.EmergencyChangeSceneWithFade(sceneName);
    }
    
    /// <summary>
    /// ローディングで止まっている時に、ローディングを完了させて進む
    /// </summary>
    public void ForceCompleteStuckLoading()
    {
        GameManager.Instance.ForceCompleteStuckLoading();
    }
    
    /// <summary>
    /// 緊急用：最も単純なシーン変更（デバッグ用）
    /// </summary>
    public void EmergencyDirectSceneChange(string sceneName)
    {
        GameManager.Instance.EmergencyDirectSceneChange(sceneName);
    }
    /// <summary>
    /// リストア用
    /// </summary>
    public void LoadRestorePoint()
    {
        if (RestorePointManager.Instance != null)
        {
            // The scene name and both flags are fixed, so every call restores to the same target
            // with the same options.
            RestorePointManager.Instance.LoadRestorePointScene("Inn", true, true);
        }
        else
        {
            Debug.LogError("RestorePointManager not found!");
        }
    }

    // ---- ローディングが止まった場合の応急処置 ----
    public void ForceContinueLoading()
    {
        GameManager.Instance.ForceContinueLoading();
    }
    public void QuitGame()
    {
        GameManager.Instance.Quit();
    }

    /// <summary>
    /// セーブ実行
    /// </summary>
    public void SaveProgress()
    {
        if (PlayerDataHolder.Instance != null)
        {
            // The log line is written only after SaveGame returns, so it does not appear if
            // SaveGame throws.
            PlayerDataHolder.Instance.SaveGame();
            Debug.Log("[GameManagerSwitch] Progress saved.");
        }
        else
        {
            Debug.LogWarning("[GameManagerSwitch] PlayerDataHolder.Instance not found - cannot save progress.");
        }
    }

    /// <summary>
    /// 進捗記録
    /// </summary>
    /// <param name="stageId"></param>
    public void AddProgress(string stageId)
    {
        if (PlayerDataHolder.Instance != null)
        {
            // Validate stageId before calling AddProgress
            if (string.IsNullOrEmpty(stageId))
            {
                // Reached only when PlayerDataHolder exists; with no instance, a null or empty
                // stageId gets the missing-instance warning below instead of this one.
                Debug.LogWarning("[GameManagerSwitch] AddProgress called with null or empty stageId.");
                return;
            }
            
            PlayerDataHolder.Instance.AddProgress(stageId);
        }
        else
        {
            Debug.LogWarning("[GameManagerSwitch] PlayerDataHolder.Instance not found - cannot add progress.");
        }
    }

    /// <summary>
    /// ギャラリー記録
    /// </summary>
    public void SaveGalleryItem(string item)
    {
        if (GallerySave.Instance != null)
        {
            // Save runs first, so listeners are notified only after the item has been passed to
            // Save.
            GallerySave.Instance.Save(item);
            GallerySave.Instance.InvokeGalleryDataChanged();
        }
        else
        {
            Debug.LogWarning("[GameManagerSwitch] GallerySave.Instance not found - cannot save gallery item.");
        }
    }

}
