using UnityEngine;

/// <summary>
/// Spawns a warning cone aimed at the player, then after warningDuration drops an attack object
/// from above onto where the player stood when the attack began.
/// </summary>
public class FireBreath : MonoBehaviour
{
    public WarningCone WarningConePrefab;
    private WarningCone instantiatedWarningCone;
    public GameObject attackObjectPrefab;
    private Vector3 initialPlayerPosition;
    public float warningDuration = 1f;
    public float groundImpactDuration = 0.5f;
    public float markerHeight = 1f;
    public float markerWidth = 1f;
    private void Start()
    {
    }
    public void InitiateAttack()
    {
        Transform playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        // The target is snapshotted here, so the strike lands where the player was, not where they
        // are when it falls.
        initialPlayerPosition = playerTransform.position;
        Vector3 directionToPlayer = (playerTransform.position - transform.position).normalized;
        // LookRotation with Vector3.forward as the view axis turns the cone in the 2D plane so its
        // up axis points at the player.
        Quaternion rotation = Quaternion.LookRotation(Vector3.forward, directionToPlayer);
        instantiatedWarningCone = Instantiate(WarningConePrefab, transform.position, rotation);
        instantiatedWarningCone.InitializeMarker(markerHeight, markerWidth, warningDuration);
        StartCoroutine(AttackSequence(directionToPlayer));
    }
    private System.Collections.IEnumerator AttackSequence(Vector3 directionToPlayer)
    {
        yield return new WaitForSeconds(warningDuration);
        // The attack object starts 10 units above the caster and travels down onto the stored
        // target position.
        Vector3 attackObjectSpawnPosition = transform.position + new Vector3(0, 10f, 0);
        GameObject attackObject = Instantiate(attackObjectPrefab, attackObjectSpawnPosition, Quaternion.LookRotation(Vector3.forward, directionToPlayer));
        Vector3 targetPosition = initialPlayerPosition;
        // Moves at 30 units per second; the 0.1 tolerance ends the loop once it is close enough.
        while (Vector3.Distance(attackObject.transform.position, targetPosition) > 0.1f)
        {
            attackObject.transform.position = Vector3.MoveTowards(attackObject.transform.position, targetPosition, Time.deltaTime * 30f);
            yield return null;
        }

        // The trigger collider is added only on arrival, so nothing is hit while the object is
        // falling.
        Collider2D attackCollider = attackObject.AddComponent<BoxCollider2D>();
        attackCollider.isTrigger = true;

        yield return new WaitForSeconds(groundImpactDuration);
        Destroy(attackCollider);
        Destroy(attackObject);

        if (instantiatedWarningCone != null)
        {
            Destroy(instantiatedWarningCone.gameObject);
        }
    }
}
