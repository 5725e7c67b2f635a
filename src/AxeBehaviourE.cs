/*
 * Same flight as the plain axe, at a louder volume. It spins at spinSpeed degrees per second and
 * decelerates until its speed turns negative and it travels back. It is destroyed once it leaves
 * the screen plus bufferDistance in viewport units.
 */
using UnityEngine;

public class AxeBehaviourE : MeleeWeaponBehaviour
{
    public float decelerationRate = 10f;
    public float spinSpeed = 360f;
    public Vector2 bufferDistance = new Vector2(1f, 1f);

    protected override void Start()
    {
        base.Start();
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.9f);
        }
    }

    void Update()
    {
        transform.Rotate(new Vector3(0, 0, spinSpeed) * Time.deltaTime);
        // Once currentSpeed drops below zero, the next line moves the axe backwards along
        // direction, toward where it was thrown from.
        currentSpeed -= decelerationRate * BaseStats.instance.CurrentProjectileSpeed * Time.deltaTime;
        transform.position += direction * (currentSpeed * BaseStats.instance.CurrentProjectileSpeed) * Time.deltaTime;

        if (IsOffScreen())
        {
            Destroy(gameObject);
        }
    }

    private bool IsOffScreen()
    {
        Vector3 screenPosition = Camera.main.WorldToViewportPoint(transform.position);

        // This is an inclusive test on each edge, e.g. x exactly -1 with the default buffer
        // already counts as off screen.
        return screenPosition.x <= -bufferDistance.x || screenPosition.x >= 1 + bufferDistance.x ||
               screenPosition.y <= -bufferDistance.y || screenPosition.y >= 1 + bufferDistance.y;
    }
}
