/*
 * Plays a warning marker that grows a fill sprite from nothing to full size over fillTime, then
 * switches on an attack child and hides the marker. Each enable turns the attack off, resets the
 * sprite scales and restarts the fill coroutine, which after a further delay destroys the object
 * unless recycleMode is set.
 */
using System.Collections;
using UnityEngine;

public class WarningCircle : MonoBehaviour
{
    // Steal the baseSprite and FillSprite of a Warning Marker.
    public SpriteRenderer baseSprite;
    public SpriteRenderer fillSprite;
    public float height = 0.8f;
    public float width = 0.8f;
    /// <summary>
    /// Seconds for the fill; at zero or less no fill runs, so the attack never turns on and this
    /// script never destroys the object.
    /// </summary>
    public float fillTime = 1f;
    public float timeBeforeDisable = 0.5f;
    private BoxCollider2D collisionBox;
    private SpriteRenderer spriteRenderer;
    private Vector2 baseSize;
    /// <summary>
    /// When true the object is left in place after the delay, with the attack active and sprites
    /// hidden, ready to be re-enabled.
    /// </summary>
    public bool recycleMode;

    public GameObject attackGameObject;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        
        // Auto-find Attack child if not assigned
        if (attackGameObject == null)
        {
            // Transform.Find with a plain name searches only direct children, so the child must be
            // named exactly Attack.
            Transform attackChild = transform.Find("Attack");
            if (attackChild != null)
            {
                attackGameObject = attackChild.gameObject;
            }
            else
            {
                Debug.LogWarning($"⚠️ No 'Attack' child found in {gameObject.name}");
            }
        }
        
        if (fillSprite != null)
        {
            Debug.Log($"🚀 Awake - FillSprite initial scale from prefab: {fillSprite.transform.localScale}");
            Debug.Log($"🚀 Awake - FillSprite color: {fillSprite.color}");
        }
        else
        {
            Debug.LogError($"❌ FillSprite is null in {gameObject.name}!");
        }
    }

    // Called whenever the prefab is spawned in
    void OnEnable()
    {
        Debug.Log($"🔥 OnEnable called for {gameObject.name}");
        Debug.Log($"🔥 FillSprite scale BEFORE InitializeMarker: {fillSprite.transform.localScale}");
        
        // Ensure attack is disabled at start
        if (attackGameObject != null)
        {
            // Turned off on every enable so an attack left active by a previous cycle doesn't show
            // before the new fill ends.
            attackGameObject.SetActive(false);
        }
        
        InitializeMarker();
        
        Debug.Log($"🔥 FillSprite scale AFTER InitializeMarker: {fillSprite.transform.localScale}");
    }

    /// <summary>
    /// Public; each call with a positive fillTime starts another fill coroutine without stopping
    /// earlier ones.
    /// </summary>
    public void InitializeMarker()
    {
        baseSize = new Vector2(width, height);

        // Set initial sizes for both sprites
        baseSprite.transform.localScale = new Vector3(width, height, 1f);
        fillSprite.transform.localScale = new Vector3(0, 0, 0);

        // Ensure sprite renderers are enabled
        baseSprite.enabled = true;
        fillSprite.enabled = true;

        Debug.Log($"🎨 BaseSprite - Color: {baseSprite.color}, Material: {baseSprite.material?.name}");
        Debug.Log($"🎨 FillSprite - Color: {fillSprite.color}, Material: {fillSprite.material?.name}");

        Debug.Log($"💡 FillTime value: {fillTime}");
        
        if (fillTime > 0)
        {
            Debug.Log($"✅ Starting coroutine with fillTime: {fillTime}");
            StartCoroutine(FillMarkerOverTime());
        }
        else
        {
            Debug.LogWarning($"❌ Coroutine NOT started - fillTime is {fillTime}");
        }
    }

    IEnumerator FillMarkerOverTime()
    {
        Debug.Log($"⏳ Starting fill animation for {gameObject.name}");
        Debug.Log($"🎯 Initial fillSprite scale: {fillSprite.transform.localScale}");
        
        fillSprite.transform.localScale = Vector3.zero;
        Debug.Log($"🎯 Forced fillSprite scale to zero: {fillSprite.transform.localScale}");
    
        Vector3 targetScale = new Vector3(width, height, 1f);
        Debug.Log($"🎯 Target scale: {targetScale}");
    
        float timer = 0f;
        while (timer < fillTime)
        {
            timer += Time.deltaTime;
            float progress = timer / fillTime;
            // Vector3.Lerp clamps its factor, so a final progress above 1, e.g. 1.2 with fillTime
            // 1 and frames of 0.3, still gives targetScale.
            Vector3 newScale = Vector3.Lerp(Vector3.zero, targetScale, progress);
            fillSprite.transform.localScale = newScale;
        
            // True on the frame Time.time crosses a multiple of 0.2, e.g. at 1.61 with deltaTime
            // 0.016, giving about one log every 0.2 seconds.
            if (Time.time % 0.2f < Time.deltaTime)
            {
                Debug.Log($"🔄 Fill progress: {progress:F2}, Current scale: {newScale}");
            }
        
            yield return null;
        }
    
        fillSprite.transform.localScale = targetScale;
        Debug.Log($"✨ Fill animation complete on {gameObject.name}. Final scale: {fillSprite.transform.localScale}");
    
        // Call our extracted method
        ActivateAttack();
    
        // Disable renderers
        baseSprite.enabled = false;
        fillSprite.enabled = false;
    
        // Delay before destroying
        Debug.Log($"⏰ Starting timeBeforeDisable wait of {timeBeforeDisable} seconds on {gameObject.name}");
        // The renderers are already hidden and the attack is active, so this wait is how long the
        // attack stays out before removal.
        yield return new WaitForSeconds(timeBeforeDisable);
        Debug.Log($"⌛ timeBeforeDisable wait complete on {gameObject.name}");
        if (recycleMode == false)
        {
            Destroy(gameObject);
        }
    }

    // Method to Activate Attack
    private void ActivateAttack()
    {
        if (attackGameObject != null)
        {
            Debug.Log("Enabling Explosion Attack");
            attackGameObject.SetActive(true);
        }
        else
        {
            Debug.Log("No Attack GameObject assigned - bypassing attack activation");
        }
    }
}
