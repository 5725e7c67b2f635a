using UnityEngine;
using AudioEnums;

/// <summary>
/// Wind projectile with a sine sway across its heading, and an optional slash effect spawned on
/// hits.
/// </summary>
public class SwordWindBehaviour : ProjectileWeaponBehaviour
{
    private float randomizedSpeed;
    private float sidewaysSpeed;
    private Vector3 randomizedDirection;

    public GameObject StraightSlash;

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
        // For example, currentSpeed 10 gives a random speed between 5 and 15.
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
    /// The direction has to be set before the first Update, otherwise the projectile only sways in
    /// place.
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

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        // Check if current target has been hit
        bool hittingATarget = false;
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            // A repeat contact with an enemy already hit plays no sound.
            hittingATarget = !hitEnemies.Contains(col);
        } else if (col.CompareTag("Breakable"))
        {
            // Breakables always count as a hit here, even on repeat contact.
            hittingATarget = true;
        }

        // Trigger parent enter function
        base.OnTriggerEnter2D(col);

        // Play hit sound, skip if already hit
        if (hittingATarget && onHitSound != null)
        {
            // Play the weapon sound through SoundManager for centralized control
            SoundManager.Instance.PlaySound(onHitSound, SoundCategory.SFX, 0.8f, true);
        }

        // A slash is spawned on every enemy or wall contact, including enemies that were already
        // hit.
        if (StraightSlash != null && (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy") || col.CompareTag("Wall") ))
        {
            // Generate a random angle between 0 and 360 degrees
            float randomAngle = UnityEngine.Random.Range(0f, 360f);

            // Create a rotation quaternion from the random angle
            Quaternion randomRotation = Quaternion.Euler(0f, 0f, randomAngle);

            // Instantiate the prefab with the random rotation
            GameObject.Instantiate(StraightSlash, transform.position, randomRotation);

        }

    }
}
