/*
 * When the assigned PlayableDirector starts playing, snaps the boss root to a stored standby
 * position and rotation.
 */
using UnityEngine;
using UnityEngine.Playables;

public class BossRootInitializer : MonoBehaviour
{
    [Header("References")]
    public Transform bossRoot;
    public PlayableDirector cutsceneDirector;

    public Vector3 standbyPosition;
    public Vector3 standbyRotation;

    void Awake()
    {
        // 一番上の親を指定していない場合は自分を使う
        if (bossRoot == null)
        {
            bossRoot = transform;
        }

        // standbyPosition を設定していない場合は現在位置を使う
        if (standbyPosition == Vector3.zero)
        {
            // A standby position of exactly the origin counts as unset, so it cannot be chosen as
            // a real standby spot.
            standbyPosition = bossRoot.position;
        }
    }

    void OnEnable()
    {
        // PlayableDirector の再生開始イベントを購読
        if (cutsceneDirector != null)
        {
            // Pairing this with the removal in OnDisable keeps the handler attached only while the
            // component is enabled.
            cutsceneDirector.played += OnCutscenePlayed;
        }
    }

    void OnDisable()
    {
        if (cutsceneDirector != null)
        {
            cutsceneDirector.played -= OnCutscenePlayed;
        }
    }

    // カットシーン開始時に呼ばれる
    void OnCutscenePlayed(PlayableDirector director)
    {
        bossRoot.position = standbyPosition;
        // standbyRotation has no fallback, so leaving it at zero resets the root to the identity
        // rotation.
        bossRoot.eulerAngles = standbyRotation;
    }
}
