/*
 * Sets the local X scale of each Player-tagged object that has a SpriteRenderer to -1 and
 * remembers which objects it changed. ResetPlayerScales later sets those objects' X scale back to
 * 1. ToggleAllPlayerFlipX must run first, because the reset does nothing without a tracked list
 * and clears the list afterwards.
 */
using UnityEngine;

public class PlayerSpriteFlip : MonoBehaviour
{
    private GameObject[] trackedPlayers;
    /// <summary>
    /// X scale of each tracked object before the flip, at the same index as in trackedPlayers.
    /// </summary>
    private float[] originalScales;

    public void ToggleAllPlayerFlipX()
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");

        if (players == null || players.Length == 0)
        {
            Debug.LogWarning("PlayerSpriteFlip: No GameObjects with tag 'Player' found.");
            return;
        }

        // Both arrays start at full size and are filled from the front, with successCount as the
        // next free slot. Example: with 3 players where only the first and third have a
        // SpriteRenderer, slots 0 and 1 are filled and the arrays are shrunk to 2.
        trackedPlayers = new GameObject[players.Length];
        originalScales = new float[players.Length];
        int successCount = 0;

        for (int i = 0; i < players.Length; i++)
        {
            GameObject player = players[i];

            // ตรวจสอบว่ามี SpriteRenderer หรือไม่
            SpriteRenderer spriteRenderer = player.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                trackedPlayers[successCount] = player;
                originalScales[successCount] = player.transform.localScale.x;

                // เปลี่ยน X scale เป็น -1 เพื่อ flip
                Vector3 scale = player.transform.localScale;
                // The magnitude is replaced as well: a scale of 2 becomes -1, not -2.
                scale.x = -1f;
                player.transform.localScale = scale;

                successCount++;
            }
        }

        // ปรับขนาด array ตามจำนวนที่ทำสำเร็จ
        if (successCount < players.Length)
        {
            System.Array.Resize(ref trackedPlayers, successCount);
            System.Array.Resize(ref originalScales, successCount);
        }

        Debug.Log($"PlayerSpriteFlip: Set X scale to -1 on {successCount} out of {players.Length} Player objects.");
    }

    public void ResetPlayerScales()
    {
        if (trackedPlayers == null || trackedPlayers.Length == 0)
        {
            return;
        }

        int resetCount = 0;

        for (int i = 0; i < trackedPlayers.Length; i++)
        {
            // Objects destroyed since the flip compare equal to null and are skipped.
            if (trackedPlayers[i] != null && trackedPlayers[i].GetComponent<SpriteRenderer>() != null)
            {
                // คืนค่า X scale กลับเป็น 1
                Vector3 scale = trackedPlayers[i].transform.localScale;
                scale.x = 1f;
                trackedPlayers[i].transform.localScale = scale;

                resetCount++;
            }
        }

        Debug.Log($"PlayerSpriteFlip: Reset X scale to 1 on {resetCount} Player objects.");

        // รีเซ็ต array เพื่อป้องกันการใช้ซ้ำ
        trackedPlayers = null;
        originalScales = null;
    }
}
