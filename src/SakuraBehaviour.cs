using UnityEngine;
using AudioEnums;

/// <summary>
/// Moves along a fixed heading with a sine sway across it; the direction must be set through
/// SetDirection.
/// </summary>
public class SakuraBehaviour : ProjectileWeaponBehaviour
{
    private float randomizedSpeed;
    private float sidewaysSpeed;
    private Vector3 randomizedDirection;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    protected override void Start()
    {
        base.Start();

        // Randomize the speed within a 50% range
        RandomizeSpeed();
        RandomizeSidewaysSpeed();
    }

    private void RandomizeSpeed()
    {
        // For example, currentSpeed 4 gives a random speed between 2 and 6.
        float range = currentSpeed * 0.5f;
        randomizedSpeed = Random.Range(currentSpeed - range, currentSpeed + range);
    }

    private void RandomizeSidewaysSpeed()
    {
        // Match sidewaysSpeed to randomizedSpeed
        sidewaysSpeed = randomizedSpeed;
    }

    // Update is called once per frame
    private void Update()
    {
        MoveProjectile();
    }

    /// <summary>
    /// Until this is called the direction is zero, and the petal only sways sideways.
    /// </summary>
    public void SetDirection(Vector3 newDirection)
    {
        randomizedDirection = newDirection.normalized;        
    }

    private void MoveProjectile()
    {
        // Calculate perpendicular vector
        Vector3 perpendicularDirection = Vector3.Cross(randomizedDirection, Vector3.forward).normalized;

        // Calculate the displacement
        Vector3 displacement = (randomizedDirection * randomizedSpeed + perpendicularDirection * Mathf.Sin(Time.time * sidewaysSpeed)) * Time.deltaTime;

        // Move the projectile
        transform.Translate(displacement, Space.World);
    }

    private void PlayBloomSound()
    {
        if (weaponSound != null)
        {
            // Play the weapon sound through SoundManager for centralized control
            SoundManager.Instance.PlaySound(weaponSound, SoundCategory.SFX, 0.8f);
        }
    }
}
