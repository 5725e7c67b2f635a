using Naninovel;
using UnityEngine;

/// <summary>
/// Custom Naninovel command to resume boss after phase transition
/// Usage: @bossResume monitorObject:BossRoomMonitor
/// </summary>
[CommandAlias("bossResume")]
public class BossResume : Command
{
    [ParameterAlias("")]
    public StringParameter MonitorObjectName;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        BossPhaseMonitor monitor = null;

        // If monitor object name is provided, find it by name
        if (!string.IsNullOrWhiteSpace(MonitorObjectName))
        {
            // GameObject.Find only returns active objects, so an inactive monitor object counts as
            // not found.
            var monitorObject = GameObject.Find(MonitorObjectName);
            if (monitorObject == null)
            {
                Debug.LogError($"❌ GameObject '{MonitorObjectName}' not found in the scene!");
                return;
            }

            monitor = monitorObject.GetComponent<BossPhaseMonitor>();
            if (monitor == null)
            {
                Debug.LogError($"❌ BossPhaseMonitor component not found on '{MonitorObjectName}'!");
                return;
            }
        }
        else
        {
            // If no specific object name, find any BossPhaseMonitor in the scene
            monitor = Object.FindObjectOfType<BossPhaseMonitor>();
            if (monitor == null)
            {
                Debug.LogError("❌ No BossPhaseMonitor found in the scene! Please specify the GameObject name.");
                return;
            }
        }

        // A pending transition is completed normally; a directly suspended boss is only resumed
        // when no transition is running.
        if (monitor.IsTransitionInProgress)
        {
            string monitorName = string.IsNullOrWhiteSpace(MonitorObjectName) ? monitor.gameObject.name : (string)MonitorObjectName;
            Debug.Log($"🎯 Resuming boss via BossPhaseMonitor on '{monitorName}'");
            monitor.CompletePhaseTransition();
            Debug.Log("✅ Boss phase transition completed and boss resumed");
        }
        else
        {
            Debug.LogWarning("⚠️ BossResume called but no transition is in progress. Boss may already be resumed.");
            
            // Force resume boss in case things got stuck
            if (monitor.IsBossSuspended)
            {
                Debug.Log("🔄 Boss is suspended but no transition in progress. Resuming boss directly...");
                monitor.ResumeBoss();
            }
        }
    }
}
