/*
 * On each space press, spawns every effect prefab at the spawn location with the same index, using
 * this object's local rotation.
 */
using UnityEngine;

public class Effects4_PlayEffect : MonoBehaviour {
    [SerializeField] private GameObject[] m_Effects;
    [SerializeField] private Vector3[] m_SpawnLocations;

    private void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            for (int i = 0; i < m_Effects.Length; ++i)
            {
                // m_SpawnLocations needs at least as many entries as m_Effects.
                Vector3 spawnLocation = m_SpawnLocations[i];
                GameObject effectInstance = Instantiate(m_Effects[i], spawnLocation, gameObject.transform.localRotation);
            }
        }
    }

}
