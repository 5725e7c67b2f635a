/*
 * Pauses Naninovel auto-play and skip while this menu object is enabled, then turns back on only
 * the modes that were active when it opened. The script player is fetched once in Awake. OnEnable
 * records and clears the two modes, and OnDisable restores them and resets the flags.
 */
using UnityEngine;
using Naninovel;

public class MenuNaninovelStateHandler : MonoBehaviour
{
    private IScriptPlayer scriptPlayer;
    private bool wasAutoPlaying;
    private bool wasSkipping;

    void Awake()
    {
        scriptPlayer = Engine.GetService<IScriptPlayer>();
    }

    void OnEnable()
    {
        if (scriptPlayer == null)
        {
            Debug.LogError("❌ NaniNovel ScriptPlayer not found!");
            return;
        }

        wasAutoPlaying = scriptPlayer.AutoPlayActive;
        wasSkipping = scriptPlayer.SkipActive;

        if (wasAutoPlaying)
        {
            scriptPlayer.SetAutoPlayEnabled(false);
            Debug.Log("💫 AutoPlay temporarily disabled");
        }

        if (wasSkipping)
        {
            scriptPlayer.SetSkipEnabled(false);
            Debug.Log("⏭️ Skip temporarily disabled");
        }
    }

    void OnDisable()
    {
        if (scriptPlayer == null) return;

        if (wasAutoPlaying)
        {
            scriptPlayer.SetAutoPlayEnabled(true);
            Debug.Log("💫 AutoPlay restored");
        }

        if (wasSkipping)
        {
            scriptPlayer.SetSkipEnabled(true);
            Debug.Log("⏭️ Skip restored");
        }

        // Clearing both flags stops a later disable without a fresh enable from turning the modes
        // back on.
        wasAutoPlaying = false;
        wasSkipping = false;
    }
}
