/*
 * Gives other code one static access point for showing the boss panel and for pausing or resuming
 * the timer, and holds public slots for other HUD objects. The first instance to run Awake claims
 * Instance, and any later one destroys its whole GameObject.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
    public Canvas hudCanvas;
    public GameObject bossHUD;
    public Timer timer;
    public GameObject PartyHUD;
    public GameObject EXPBar;
    public GameObject Currency;

    public static HUDManager Instance { get; private set; }

    void Awake()
    {
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    public void ShowBossHUD()
    {
        if (bossHUD != null)
        {
            bossHUD.SetActive(true);
        }
        else
        {
            Debug.LogError("BossHUD is not assigned in HUDManager! 😱");
        }
    }

    public void HideBossHUD()
    {
        if (bossHUD != null)
        {
            bossHUD.SetActive(false);
        }
    }

    /// <summary>
    /// The timer's GameObject is deactivated before StopTimer is called, while ResumeTimer reverses
    /// both steps, activating it first and then calling StartTimer.
    /// </summary>
    public void PauseTimer()
    {
        if (timer != null)
        {
            timer.gameObject.SetActive(false);
            timer.StopTimer();
            
        }
        else
        {
            Debug.LogError("Timer is not assigned in HUDManager! 😱");
        }
    }

    public void ResumeTimer()
    {
        if (timer != null)
        {
            timer.gameObject.SetActive(true);
            timer.StartTimer();
        }
    }
}
