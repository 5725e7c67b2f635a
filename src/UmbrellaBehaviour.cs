/*
 * Animates an umbrella that grows from zero size at its parent's origin out to a point maxDistance
 * away along a chosen angle, and after its lifetime shrinks back to the origin and destroys
 * itself. While it exists, it destroys enemy bullets it touches and hands all other stays to the
 * base melee handling.
 */
using UnityEngine;
using AudioEnums;

public class UmbrellaBehaviour : MeleeWeaponBehaviour
{
    public float finalSize = 1f; // Final size of the umbrella
    public float transitionTime = 1f; // Time it takes for the transition
    public float maxDistance = 3f; // Maximum distance from the spawn point
    private float initialOrbitAngle;

    /// <summary>
    /// The opening coroutine runs at once up to its first yield and reads initialOrbitAngle then,
    /// so SetInitialOrbitAngle must be called before Start, such as straight after Instantiate.
    /// Closing begins after destroyAfterSeconds and takes a further transitionTime.
    /// </summary>
    protected override void Start()
    {
        StartCoroutine(OpenUmbrella());
        destroyAfterSeconds = CalculateDestroyAfterSeconds();
        Invoke(nameof(CloseUmbrella), destroyAfterSeconds);
    }

    /// <summary>
    /// Takes degrees and stores radians.
    /// </summary>
    public void SetInitialOrbitAngle(float angle)
    {
        initialOrbitAngle = angle * Mathf.Deg2Rad; // Convert degrees to radians
    }

    private System.Collections.IEnumerator OpenUmbrella()
    {
        float elapsedTime = 0f;
        Vector3 initialScale = Vector3.zero; // Start from 0 size
        Vector3 targetScale = Vector3.one * finalSize;
        Vector3 initialPosition = Vector3.zero; // Start from 0 position
        // An angle of 90° with maxDistance 3 gives (0, 3, 0).
        Vector3 targetPosition = new Vector3(Mathf.Cos(initialOrbitAngle), Mathf.Sin(initialOrbitAngle), 0f) * maxDistance;

        // Play the weapon sound through SoundManager for centralized control
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, SoundCategory.SFX, 0.8f);
        }

        while (elapsedTime < transitionTime)
        {
            transform.localScale = Vector3.Lerp(initialScale, targetScale, elapsedTime / transitionTime);
            transform.localPosition = Vector3.Lerp(initialPosition, targetPosition, elapsedTime / transitionTime);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // The loop stops just short of t = 1, so the final scale and position are set exactly
        // here.
        transform.localScale = targetScale;
        transform.localPosition = targetPosition;
    }

    private void CloseUmbrella()
    {
        StartCoroutine(CloseUmbrellaRoutine());
    }

    private System.Collections.IEnumerator CloseUmbrellaRoutine()
    {
        float elapsedTime = 0f;
        // Shrinking always starts from full size, while the position starts from wherever the
        // umbrella is now.
        Vector3 initialScale = Vector3.one * finalSize;
        Vector3 targetScale = Vector3.zero;
        Vector3 initialPosition = transform.localPosition;
        Vector3 targetPosition = Vector3.zero;

        while (elapsedTime < transitionTime)
        {
            transform.localScale = Vector3.Lerp(initialScale, targetScale, elapsedTime / transitionTime);
            transform.localPosition = Vector3.Lerp(initialPosition, targetPosition, elapsedTime / transitionTime);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// Enemy bullets are destroyed and skipped, so the base damage handling runs only for other
    /// colliders.
    /// </summary>
    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("EnemyBullet"))
        {
            Destroy(col.gameObject);
            return;
        }
        
        base.OnTriggerStay2D(col);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Catches bullets on their first contact frame as well as during stays.
        if (col.CompareTag("EnemyBullet"))
        {
            Destroy(col.gameObject);
        }
    }
}
