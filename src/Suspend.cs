/*
 * Freezes gameplay by disabling components and deactivating objects, found by tag and through
 * serialized references, and restores them on resume. NonFreezePause sets the suspended flag and
 * starts a routine that repeats the sweep every checkInterval seconds, so objects that spawn
 * mid-suspension are caught too. Objects turned off with SetActive are remembered in lists because
 * tag searches cannot find inactive objects, while merely disabled components are found again by
 * tag. ResumeFromPause stops the repeat, re-enables everything and clears the lists. OnSuspend and
 * OnResume tell listeners who made the change.
 */
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using UnityEngine.Events;
using UnityEngine.UI;


public class Suspend : MonoBehaviour {

    /// <summary>
    /// Listeners receive a "Class.Method" string read from the stack by GetCallerInfo.
    /// </summary>
    public delegate void SuspendResumeAction(string caller);
    
    public static event SuspendResumeAction OnSuspend;
    public static event SuspendResumeAction OnResume;
    
    /// <summary>
    /// Set by the first Awake; any later copy destroys its GameObject.
    /// </summary>
    public static Suspend instance;
    public Timer timer;
    public GameObject formation;
    public GameObject HUD;
    public Canvas FloatingText;
    
    /// <summary>
    /// Objects this script deactivated, kept so resume can reactivate them, because
    /// FindGameObjectsWithTag skips inactive objects.
    /// </summary>
    [SerializeField] private List<GameObject> disabledControllers = new List<GameObject>();
    [SerializeField] private List<GameObject> disabledPickups = new List<GameObject>();
    /// <summary>
    /// Weapon controllers this script disabled; the Contains checks stop each repeated sweep from
    /// adding the same controller again.
    /// </summary>
    [SerializeField] private List<WeaponController> disabledWeaponControllers = new List<WeaponController>();

    [SerializeField]
    [Tooltip("Extra roots disabled while suspend is active (same as HUD). Only objects that were active are turned back on at resume.")]
    private GameObject[] additionalObjectsToSuspend;

    /// <summary>
    /// Records which of additionalObjectsToSuspend this script turned off, so a root that was
    /// already inactive at suspension stays off after resume.
    /// </summary>
    private readonly List<GameObject> suspendedAdditionalObjects = new List<GameObject>();
    
    /// <summary>
    /// Only NonFreezePause sets this and only ResumeFromPause clears it; clearing it also ends the
    /// loop in ContinuousSuspendCheck.
    /// </summary>
    private bool isSuspended = false;
    /// <summary>
    /// Each routine builds its WaitForSeconds from this when it starts, so a later change affects
    /// only routines started afterwards.
    /// </summary>
    [SerializeField] private float checkInterval = 0.3f;
    [SerializeField] private bool enableDebugLogging = false;
    /// <summary>
    /// Handle to the running ContinuousSuspendCheck, kept so a new suspension or the resume can
    /// stop it.
    /// </summary>
    private Coroutine suspendCheckCoroutine;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogWarning("Another instance of Suspend already exists. Destroying this one.");
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // Runs for the object's whole life and does nothing while not suspended.
        StartCoroutine(SuspendCheckRoutine());
    }
    
    IEnumerator SuspendCheckRoutine()
    {
        WaitForSeconds waitTime = new WaitForSeconds(checkInterval);
        
        while (true)
        {
            // Calling NonFreezePause here fires OnSuspend and a sweep on each tick alongside
            // ContinuousSuspendCheck's own, so while suspended the sweep runs twice per interval.
            if (isSuspended)
            {
                NonFreezePause();
            }
            yield return waitTime;
        }
    }
    
    string GetCallerInfo()
    {
        // Frame 0 is this method and frame 1 the method that called it, so frame 2 is that
        // method's caller; calling GetCallerInfo from a different depth reports a different frame.
        StackFrame callerFrame = new StackTrace().GetFrame(2);
        string methodName = callerFrame.GetMethod().Name;
        string className = callerFrame.GetMethod().DeclaringType.Name;
        return $"{className}.{methodName}";
    }
    
    public bool IsSuspended()
    {
        return isSuspended;
    }
    
    public void NonFreezePause()
    {
        string caller = GetCallerInfo();
        
        // Only the first call of a suspension starts the repeating check, and any earlier routine
        // is stopped first so that only one runs; later calls just fire the event and sweep again.
        if (!isSuspended)
        {
            if (enableDebugLogging)
                Debug.Log($"🔵 Initial game suspension by: {caller}");
            
            isSuspended = true;
            
            if (suspendCheckCoroutine != null)
            {
                StopCoroutine(suspendCheckCoroutine);
            }
            suspendCheckCoroutine = StartCoroutine(ContinuousSuspendCheck());
        }
        else if (enableDebugLogging)
        {
            Debug.Log($"🔄 Re-checking suspension by: {caller}");
        }
        
        // OnSuspend fires on every call, first or not, so listeners get repeated notifications
        // during one suspension.
        OnSuspend?.Invoke(caller);
        SuspendAllActiveObjects();
    }
    
    IEnumerator ContinuousSuspendCheck()
    {
        WaitForSeconds wait = new WaitForSeconds(checkInterval);
        int checkCount = 0;
        
        // Exits on the first tick after isSuspended turns false, though ResumeFromPause also stops
        // it directly.
        while (isSuspended)
        {
            checkCount++;
            OnSuspend?.Invoke(GetCallerInfo());
            SuspendAllActiveObjects();
            yield return wait;
        }
    }

    /// <summary>
    /// Each step changes only things that are still enabled or active, so a repeated sweep touches
    /// and logs only objects that are new since the last pass.
    /// </summary>
    void SuspendAllActiveObjects()
    {
        // Suspend player stats
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject player in players)
        {
            UnitsStats playerStats = player.GetComponent<UnitsStats>();
            if (playerStats != null && playerStats.enabled)
            {
                playerStats.enabled = false;
                Debug.Log($"Suspended player stats: {player.name} 🎮");
            }
        }
        
        // Includes inactive children, so controllers on hidden child objects are disabled and
        // tracked too.
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
        {
            foreach (WeaponController wc in player.GetComponentsInChildren<WeaponController>(true))
            {
                if (wc != null && wc.enabled && !disabledWeaponControllers.Contains(wc))
                {
                    wc.enabled = false;
                    disabledWeaponControllers.Add(wc);
                    if (enableDebugLogging)
                        Debug.Log($"Suspended weapon controller: {wc.name} on {player.name} ⚔️");
                }
            }
        }
        
        // A scene-wide pass catches weapon controllers outside tagged players; the shared list
        // keeps those already handled from being added twice.
        foreach (WeaponController wc in FindObjectsOfType<WeaponController>(true))
        {
            if (wc != null && wc.enabled && !disabledWeaponControllers.Contains(wc))
            {
                wc.enabled = false;
                disabledWeaponControllers.Add(wc);
                if (enableDebugLogging)
                    Debug.Log($"Suspended weapon controller: {wc.name} (found in scene) ⚔️");
            }
        }
        
        // Suspend PlayerMovement on formation
        if (formation != null)
        {
            var playerMovement = formation.GetComponent<PlayerMovement>();
            if (playerMovement != null && playerMovement.enabled)
            {
                playerMovement.enabled = false;
                Debug.Log("Suspended formation movement 🎮");
            }
        }
        
        // Suspend PlayerBullet components on tagged objects
        GameObject[] playerBullets = GameObject.FindGameObjectsWithTag("PlayerBullet");
        // Bullets stay active with only their behaviour disabled, so they keep their place and are
        // found again by tag on resume.
        foreach (GameObject bullet in playerBullets)
        {
            // Projectile-based
            ProjectileWeaponBehaviour projectileBehaviour = bullet.GetComponent<ProjectileWeaponBehaviour>();
            if (projectileBehaviour != null && projectileBehaviour.enabled)
            {
                projectileBehaviour.enabled = false;
                Debug.Log($"Suspended projectile weapon: {bullet.name} 🎯");
            }
            
            // Melee-based
            MeleeWeaponBehaviour meleeBehaviour = bullet.GetComponent<MeleeWeaponBehaviour>();
            if (meleeBehaviour != null && meleeBehaviour.enabled)
            {
                meleeBehaviour.enabled = false;
                Debug.Log($"Suspended melee weapon: {bullet.name} ⚔️");
            }
        }
        
        // Suspend active controllers
        GameObject[] controllers = GameObject.FindGameObjectsWithTag("Controller");
        foreach (GameObject controller in controllers)
        {
            // After SetActive(false) the controller no longer shows up in tag searches, so this
            // list is the only way back to it.
            if (controller != null && controller.activeInHierarchy && !disabledControllers.Contains(controller))
            {
                controller.SetActive(false);
                disabledControllers.Add(controller);
                Debug.Log($"Suspended controller: {controller.name} 🎮");
            }
        }
        
        // Suspend enemies
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        // Enemy stats and movement are disabled, not deactivated, so resume finds the enemies
        // again by tag.
        foreach (GameObject enemy in groundEnemies)
        {
            EnemyStats stats = enemy.GetComponent<EnemyStats>();
            if (stats != null && stats.enabled)
            {
                stats.enabled = false;
                Debug.Log($"Suspended ground enemy stats: {enemy.name} 👾");
            }
            
            EnemyMovement movement = enemy.GetComponent<EnemyMovement>();
            if (movement != null && movement.enabled)
            {
                movement.enabled = false;
                Debug.Log($"Suspended ground enemy movement: {enemy.name} 👾");
            }
        }
        
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        foreach (GameObject enemy in airEnemies)
        {
            EnemyStats stats = enemy.GetComponent<EnemyStats>();
            if (stats != null && stats.enabled)
            {
                stats.enabled = false;
                Debug.Log($"Suspended air enemy stats: {enemy.name} 🦅");
            }
            
            EnemyMovement movement = enemy.GetComponent<EnemyMovement>();
            if (movement != null && movement.enabled)
            {
                movement.enabled = false;
                Debug.Log($"Suspended air enemy movement: {enemy.name} 🦅");
            }
        }
        
        GameObject[] enemyBullets = GameObject.FindGameObjectsWithTag("EnemyBullet");
        foreach (GameObject bullet in enemyBullets)
        {
            EnemyProjectile projectile = bullet.GetComponent<EnemyProjectile>();
            if (projectile != null && projectile.enabled)
            {
                projectile.enabled = false;
                Debug.Log($"Suspended enemy projectile: {bullet.name} 🎯");
            }
        }
        
        GameObject[] pickups = GameObject.FindGameObjectsWithTag("Pickup");
        foreach (GameObject pickup in pickups)
        {
            // Deactivated like controllers, so pickups must be tracked in disabledPickups to be
            // reactivated.
            if (pickup != null && pickup.activeInHierarchy && !disabledPickups.Contains(pickup))
            {
                pickup.SetActive(false);
                disabledPickups.Add(pickup);
            }
        }
        
        // HUD
        if (HUD != null && HUD.activeInHierarchy)
        {
            // The HUD is a fixed reference, so it needs no list to be found again.
            HUD.SetActive(false);
            Debug.Log("Suspended HUD 📺");
        }

        if (additionalObjectsToSuspend != null)
        {
            foreach (GameObject go in additionalObjectsToSuspend)
            {
                // Skips null entries, roots that are already inactive and roots already recorded,
                // so a root that was off before suspension is never recorded and stays off.
                if (go == null || !go.activeInHierarchy || suspendedAdditionalObjects.Contains(go))
                    continue;
                go.SetActive(false);
                suspendedAdditionalObjects.Add(go);
                if (enableDebugLogging)
                    Debug.Log($"Suspended additional object: {go.name}");
            }
        }

        // Floating Text
        if (FloatingText != null && FloatingText.enabled)
        {
            FloatingText.enabled = false;
            Debug.Log("Suspended FloatingText 💬");
        }
        
        // Timer
        if (timer != null && timer.enabled)
        {
            timer.enabled = false;
            Debug.Log("Suspended Timer ⏲️");
        }
    }
    
    /// <summary>
    /// Restores tracked weapon controllers, then player weapon controllers and stats, formation
    /// movement, bullets, pickups, controllers, enemies, HUD, extra roots, floating text and timer,
    /// then fires OnResume. Unlike the tracked lists, components found by tag are enabled whatever
    /// their state was before suspension.
    /// </summary>
    public void ResumeFromPause()
    {
        // A resume without a prior suspension, or a second resume, only logs a warning.
        if (!isSuspended)
        {
            Debug.LogWarning("Game is not suspended. Ignoring ResumeFromPause call.");
            return;
        }

        // Stops the repeating sweep; SuspendCheckRoutine keeps looping but idles once isSuspended
        // is cleared below.
        if (suspendCheckCoroutine != null)
        {
            StopCoroutine(suspendCheckCoroutine);
            suspendCheckCoroutine = null;
        }

        string caller = GetCallerInfo();
        Debug.Log($"Game resumed by: {caller}");
        isSuspended = false;

        foreach (WeaponController wc in disabledWeaponControllers)
        {
            if (wc != null)
            {
                wc.enabled = true;
                if (enableDebugLogging)
                    Debug.Log($"Re-enabled weapon controller: {wc.name} ⚔️");
            }
        }
        // Cleared after restoring so the next suspension builds the list from scratch.
        disabledWeaponControllers.Clear();
        
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject player in players)
        {
            // This second pass enables every disabled weapon controller under a player, including
            // any that were off before suspension or not in the list.
            foreach (WeaponController wc in player.GetComponentsInChildren<WeaponController>(true))
            {
                if (wc != null && !wc.enabled)
                {
                    wc.enabled = true;
                    if (enableDebugLogging)
                        Debug.Log($"Re-enabled weapon controller (post-resume pass): {wc.name} on {player.name} ⚔️");
                }
            }
            
            // Player stats are enabled on every tagged player without checking their earlier
            // state.
            UnitsStats playerStats = player.GetComponent<UnitsStats>();
            if (playerStats != null)
            {
                playerStats.enabled = true;
            }
        }
        
        // Resume PlayerMovement on formation
        if (formation != null)
        {
            var playerMovement = formation.GetComponent<PlayerMovement>();
            if (playerMovement != null)
            {
                playerMovement.enabled = true;
            }
        }
        
        // Resume PlayerBullet tagged objects
        GameObject[] playerBullets = GameObject.FindGameObjectsWithTag("PlayerBullet");
        foreach (GameObject bullet in playerBullets)
        {
            // Projectile-based
            ProjectileWeaponBehaviour projectileBehaviour = bullet.GetComponent<ProjectileWeaponBehaviour>();
            if (projectileBehaviour != null)
            {
                projectileBehaviour.enabled = true;
            }
            
            // Melee-based
            MeleeWeaponBehaviour meleeBehaviour = bullet.GetComponent<MeleeWeaponBehaviour>();
            if (meleeBehaviour != null)
            {
                meleeBehaviour.enabled = true;
            }
        }
        
        // Re-enable pickups
        foreach (GameObject g in disabledPickups)
        {
            // Entries destroyed during suspension compare equal to null and are skipped.
            if (g != null)
            {
                g.SetActive(true);
                Debug.Log($"Re-enabled pickup: {g.name} 🎁");
            }
        }
        disabledPickups.Clear();
        
        // Re-enable controllers
        foreach (GameObject g in disabledControllers)
        {
            if (g != null)
            {
                g.SetActive(true);
            }
        }
        disabledControllers.Clear();
        
        // Resume enemies
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        foreach (GameObject enemy in groundEnemies)
        {
            EnemyStats stats = enemy.GetComponent<EnemyStats>();
            if (stats != null)
            {
                stats.enabled = true;
            }
            
            EnemyMovement movement = enemy.GetComponent<EnemyMovement>();
            if (movement != null)
            {
                movement.enabled = true;
            }
        }
        
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        foreach (GameObject enemy in airEnemies)
        {
            EnemyStats stats = enemy.GetComponent<EnemyStats>();
            if (stats != null)
            {
                stats.enabled = true;
            }
            
            EnemyMovement movement = enemy.GetComponent<EnemyMovement>();
            if (movement != null)
            {
                movement.enabled = true;
            }
        }
        
        GameObject[] enemyBullets = GameObject.FindGameObjectsWithTag("EnemyBullet");
        foreach (GameObject bullet in enemyBullets)
        {
            EnemyProjectile projectile = bullet.GetComponent<EnemyProjectile>();
            if (projectile != null)
            {
                projectile.enabled = true;
            }
        }
        
        // HUD
        if (HUD != null)
        {
            // The HUD is activated even if it was inactive before suspension, unlike the extra
            // roots.
            HUD.SetActive(true);
        }

        // Only roots this script turned off are reactivated.
        foreach (GameObject go in suspendedAdditionalObjects)
        {
            if (go != null)
                go.SetActive(true);
        }

        suspendedAdditionalObjects.Clear();

        if (FloatingText != null)
        {
            FloatingText.enabled = true;
        }

        if (timer != null)
        {
            timer.enabled = true;
        }

        // Fires last, after everything is back on, with the same caller string that was logged.
        OnResume?.Invoke(caller);
    }
}
