/*
 * Thin wrappers that forward to CombatManager.instance, either saving the stage's currency or
 * switching to the GameOver state, and only log a warning when no CombatManager exists. The
 * instance and static save methods differ only in their log text.
 */
using UnityEngine;

public class SaveCurrency : MonoBehaviour
{
    // 保存本次关卡获得的货币到总货币中
    public void SaveStageCurrency()
    {
        if (CombatManager.instance != null)
        {
            CombatManager.instance.SaveStageCurrency();
            Debug.Log("Stage currency saved successfully");
        }
        else
        {
            Debug.LogWarning("CombatManager instance not found! Cannot save stage currency.");
        }
    }
    
    // 静态方法，可在代码中直接调用
    public static void SaveStageCurrencyStatic()
    {
        if (CombatManager.instance != null)
        {
            CombatManager.instance.SaveStageCurrency();
            Debug.Log("Stage currency saved successfully (static call)");
        }
        else
        {
            Debug.LogWarning("CombatManager instance not found! Cannot save stage currency.");
        }
    }
    
    // 可选：将战斗状态切换为 GameOver
    public void TriggerGameOver()
    {
        // Only changes state; no currency is saved here, so callers that want both must also call
        // a save method.
        if (CombatManager.instance != null)
        {
            CombatManager.instance.ChangeState(CombatManager.GameState.GameOver);
            Debug.Log("Game state changed to GameOver");
        }
        else
        {
            Debug.LogWarning("CombatManager instance not found! Cannot trigger game over.");
        }
    }
} 
