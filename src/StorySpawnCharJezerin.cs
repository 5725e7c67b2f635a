/*
 * Defines the Naninovel script command spawnCharJez, which finds the scene object named Formation
 * and passes the prefab stored under the key Jezerin to its FormationSpawnManager for an available
 * spawner. A missing object or component only logs an error.
 */
using Naninovel;
using UnityEngine;
using Stopwatch = System.Diagnostics.Stopwatch;

[CommandAlias("spawnCharJez")]
public class StorySpawnCharJezerin : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Find the Formation object and get its FormationSpawnManager
        var formationObj = GameObject.Find("Formation");
        if (formationObj != null)
        {
            var spawnManager = formationObj.GetComponent<FormationSpawnManager>(); 
            if (spawnManager != null)
            {
                var characterPrefab1 = PrefabManager.Instance.GetPrefab("Jezerin");
                spawnManager.AddCharacterInAvailableSpawner(characterPrefab1);
            }
            else
            {
                Debug.LogError("FormationSpawnManager component not found on the Formation object.");
            }
        }
        else
        {
            Debug.LogError("Formation object not found in the scene.");
        }
        // All the work is synchronous, so the command completes at once.
        return UniTask.CompletedTask;
    }
}
