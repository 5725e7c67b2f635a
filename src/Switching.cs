/*
 * Lets the player swap two units by turning on two toggles. AddListenersToToggles must be called
 * first to collect the child toggles and attach handlers. Once two toggles are on, the
 * grandparents of the first two selected toggles slide into each other's places over 0.3 seconds,
 * and their matching Position objects then trade places. While the swap runs, toggle changes are
 * ignored; afterwards every toggle is turned off and the selection is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Switching : MonoBehaviour
{
    List<Toggle> toggles = new List<Toggle>();
    List<Toggle> togglesOn = new List<Toggle>();

    private bool isSwitching = false;

    public GameObject Spawner1;
    public GameObject Spawner2;
    public GameObject Spawner3;
    public GameObject Spawner4;
    public GameObject Spawner5;
    public GameObject Spawner6;

    public GameObject Position1;
    public GameObject Position2;
    public GameObject Position3;
    public GameObject Position4;
    public GameObject Position5;
    public GameObject Position6;

    void Start()
    {
    }

    private GameObject GetPositionObject(GameObject spawnerObject)
    {
        // Spawner n pairs with Position n by array index. An object that is none of the six
        // spawners yields null.
        GameObject[] SpawnerObjects = { Spawner1, Spawner2, Spawner3, Spawner4, Spawner5, Spawner6 };
        GameObject[] PositionObjects = { Position1, Position2, Position3, Position4, Position5, Position6 };
        
        for (int i = 0; i < SpawnerObjects.Length; i++)
        {
            if (spawnerObject == SpawnerObjects[i])
            {
                return PositionObjects[i];
            }
        }
        return null;
    }

    public void AddListenersToToggles()
    {
        toggles.Clear();
        toggles.AddRange(GetComponentsInChildren<Toggle>());

        foreach (Toggle toggle in toggles)
        {
            // Each iteration's toggle is captured separately, so every listener reports the toggle
            // that actually fired.
            toggle.onValueChanged.AddListener((isOn) => OnToggleValueChanged(toggle, isOn));
            CustomToggle customToggle = toggle.GetComponent<CustomToggle>();
            if (customToggle != null)
            {
                customToggle.AddListener();
            }
        }
    }

    IEnumerator SwapPositionsWithAnimation(Transform transform1, Transform transform2, float duration)
    {
        Vector3 originalPos1 = transform1.position;
        Vector3 originalPos2 = transform2.position;

        float elapsed = 0;

        // 애니메이션
        while (elapsed < duration)
        {
            // Unscaled time keeps the slide moving even when Time.timeScale is zero. Example: at
            // 0.15 s of 0.3 s, t is 0.5 and both objects sit at the midpoint.
            elapsed += Time.unscaledDeltaTime;
            float t = elapsed / duration;
            transform1.position = Vector3.Lerp(originalPos1, originalPos2, t);
            transform2.position = Vector3.Lerp(originalPos2, originalPos1, t);
            yield return null;
        }

        // 애니메이션 완료 후 최종 위치 설정
        transform1.position = originalPos2;
        transform2.position = originalPos1;

        // Position 오브젝트들의 위치도 교체
        GameObject position1 = GetPositionObject(transform1.gameObject);
        GameObject position2 = GetPositionObject(transform2.gameObject);

        // Positions are exchanged instantly and only when both spawners map to one. Example:
        // swapping Spawner2 and Spawner5 also exchanges the places of Position2 and Position5.
        if (position1 != null && position2 != null)
        {
            Vector3 tempPos = position1.transform.position;
            position1.transform.position = position2.transform.position;
            position2.transform.position = tempPos;
        }

        // isSwitching is still true here, so the value changes from these resets are ignored by
        // OnToggleValueChanged, and the list is then cleared in one step.
        foreach (Toggle toggle in toggles)
        {
            toggle.isOn = false;
        }

        isSwitching = false;
        togglesOn.Clear();
    }

    void OnToggleValueChanged(Toggle changedToggle, bool isOn)
    {
        if (isSwitching)
        {
            return;
        }

        if (isOn)
        {
            togglesOn.Add(changedToggle);
        }
        else
        {
            togglesOn.Remove(changedToggle);
        }

        if (togglesOn.Count >= 2)
        {
            Debug.Log("2 toggles selected");
            // Each toggle must sit two levels below its spawner, and the first two toggles in
            // selection order are the ones swapped.
            Transform spawner1 = togglesOn[0].transform.parent.parent;
            Transform spawner2 = togglesOn[1].transform.parent.parent;

            Debug.Log("Starting animation coroutine");
            StartCoroutine(SwapPositionsWithAnimation(spawner1, spawner2, 0.3f));

            // Blocks further selection until the coroutine finishes and resets the flag.
            isSwitching = true;
        }
    }
}
