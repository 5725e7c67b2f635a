using UnityEngine;
using System.Collections;

public class ShopRerollConditionalDisplay : MonoBehaviour
{
    private void Start()
    {
        // Wait a frame to ensure PlayerDataHolder is initialized
        StartCoroutine(WaitAndRefresh());
    }

    private void OnEnable()
    {
        // Always refresh when the GameObject is enabled
        StartCoroutine(WaitAndRefresh());
    }

    /// <summary>
    /// Checks every 0.1 s and gives up after about 5 seconds of game time without logging an
    /// update.
    /// </summary>
    private IEnumerator WaitAndRefresh()
    {
        // Wait up to 5 seconds for PlayerDataHolder to initialize
        float timeout = 5f;
        float startTime = Time.time;

        // Time.time does not advance while timeScale is 0, so with the game paused this loop does
        // not time out.
        while (PlayerDataHolder.Instance == null && (Time.time - startTime) < timeout)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogWarning("ShopRerollConditionalDisplay: PlayerDataHolder.Instance is still null after waiting!");
            yield break;
        }

        Refresh();
    }

    // Public method to manually refresh the display state
    public void Refresh()
    {
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogWarning("ShopRerollConditionalDisplay: PlayerDataHolder.Instance is null!");
            return;
        }

        int shopRerollValue = PlayerDataHolder.Instance.GetShopItem("ShopReroll");
        bool shouldBeEnabled = shopRerollValue > 0;
        
        Debug.Log($"[ShopRerollConditionalDisplay] ShopReroll value: {shopRerollValue}, shouldBeEnabled: {shouldBeEnabled}");

        // Once inactive, this object's coroutines stop, so it reappears only when reactivated from
        // outside.
        gameObject.SetActive(shouldBeEnabled);
    }
}
