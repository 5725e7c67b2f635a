/*
 * Places a warrior, a rogue and a wizard prefab at three spawn points, each with its own copy of
 * the wall collider. It then removes the scene objects named Placement1, Placement2 and
 * Placement3.
 */
using UnityEngine;

public class Event1 : MonoBehaviour
{
    public GameObject warriorPrefab;
    public GameObject roguePrefab;
    public GameObject wizardPrefab;
    public GameObject wallCollider;

    public Transform spawnPosition1;
    public Transform spawnPosition2;
    public Transform spawnPosition3;

    public void SpawnUnits()
    {
        Debug.Log("Spawning");

        // Each unit and its wall share the spawn point's position and the identity rotation, then
        // become children of that spawn point.
        GameObject warrior = Instantiate(warriorPrefab, spawnPosition1.position, Quaternion.identity);
        GameObject wall1 = Instantiate(wallCollider, spawnPosition1.position, Quaternion.identity);
        // Units and walls are parented with worldPositionStays true, so they keep the world
        // position they were created at.
        warrior.transform.SetParent(spawnPosition1, true);
        wall1.transform.SetParent(spawnPosition1, true); 

        GameObject rogue = Instantiate(roguePrefab, spawnPosition2.position, Quaternion.identity);
        GameObject wall2 = Instantiate(wallCollider, spawnPosition2.position, Quaternion.identity);
        rogue.transform.SetParent(spawnPosition2, true);
        wall2.transform.SetParent(spawnPosition2, true);

        GameObject wizard = Instantiate(wizardPrefab, spawnPosition3.position, Quaternion.identity);
        GameObject wall3 = Instantiate(wallCollider, spawnPosition3.position, Quaternion.identity);
        wizard.transform.SetParent(spawnPosition3, true);
        wall3.transform.SetParent(spawnPosition3, true);

        DestroyPositionObjects();
    }

    /// <summary>
    /// GameObject.Find only sees active objects, matched by name. Any placement that is not found
    /// is skipped, and Destroy takes effect at the end of the frame.
    /// </summary>
    private void DestroyPositionObjects()
    {
        GameObject position1 = GameObject.Find("Placement1");
        GameObject position2 = GameObject.Find("Placement2");
        GameObject position3 = GameObject.Find("Placement3");

        if (position1 != null) Destroy(position1);
        if (position2 != null) Destroy(position2);
        if (position3 != null) Destroy(position3);
    }
}
