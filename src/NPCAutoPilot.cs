/*
 * Moves a 2D character along the ordered path held by the scene's NPCNodeManager, one node index
 * at a time. It pauses whenever the player is farther than a set distance, and halts at stop nodes
 * until ContinueFromStop is called. Update runs a small state machine built from isMoving,
 * isWaitingForPlayer and isAtCheckpoint. On arrival, HandleNodeArrival either parks at a
 * checkpoint or calls ProceedToNextNode, which checks the player, finishes at the last node or
 * advances the index. The wait particle effect and the animator's Move bool are kept in step with
 * whichever state is active.
 */
using UnityEngine;

public class NPCAutoPilot : MonoBehaviour
{
    [Header("Movement Settings")]
    [SerializeField] private float moveSpeed = 5f;
    /// <summary>
    /// Radius in world units, measured in the XY plane, within which the player counts as nearby; a
    /// distance exactly equal to it still counts as nearby.
    /// </summary>
    [SerializeField] private float waitForPlayerDistance = 5f;

    [Header("Visual Effects")]
    [SerializeField] private ParticleSystem waitIndicatorEffect;
    
    [Header("References")]
    [SerializeField] private Transform playerTransform;

    [Header("Debug")]
    [SerializeField] private bool showDebugPath = true;
    [SerializeField] private bool showWaitRadius = true;
    
    private NPCNodeManager nodeManager;
    /// <summary>
    /// Index into the manager's path list; only ProceedToNextNode raises it, and nothing lowers it.
    /// </summary>
    private int currentNodeIndex = 0;
    /// <summary>
    /// Cleared only on reaching the last node, after which Update returns at once every frame.
    /// </summary>
    private bool isMoving = true;
    private bool isWaitingForPlayer = false;
    /// <summary>
    /// Set while parked at an unreleased stop node; only ContinueFromStop clears it.
    /// </summary>
    private bool isAtCheckpoint = false;
    private Animator animator;
    private SpriteRenderer spriteRenderer;

    private void Start()
    {
        // The manager is looked up once here, so a manager added to the scene later is not picked
        // up.
        nodeManager = FindObjectOfType<NPCNodeManager>();

        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        
        // Validate setup
        if (nodeManager == null)
        {
            Debug.LogError("⚠️ No NPCNodeManager found in the scene!");
        }
        if (playerTransform == null)
        {
            Debug.LogError("⚠️ Player Transform not assigned in inspector!");
        }

        // Ensure particles are stopped at start
        if (waitIndicatorEffect != null)
        {
            waitIndicatorEffect.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
    }

    private void Update()
    {
        if (!isMoving || nodeManager == null) return;

        var currentNode = nodeManager.GetNodeAtIndex(currentNodeIndex);
        if (currentNode == null) return;

        // While waiting, a nearby player clears the flag and execution falls through to the
        // checkpoint and movement code in the same frame; otherwise the NPC idles with the
        // indicator playing and returns.
        if (isWaitingForPlayer)
        {
            if (IsPlayerNearby())
            {
                isWaitingForPlayer = false;
                animator?.SetBool("Move", true);
                
                if (waitIndicatorEffect != null)
                {
                    waitIndicatorEffect.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                    waitIndicatorEffect.gameObject.SetActive(false);
                }
                Debug.Log("▶️ Player is near, resuming movement!");
            }
            else
            {
                animator?.SetBool("Move", false);
                if (waitIndicatorEffect != null)
                {
                    waitIndicatorEffect.gameObject.SetActive(true);
                    if (!waitIndicatorEffect.isPlaying)
                    {
                        waitIndicatorEffect.Play();
                    }
                }
                return;
            }
        }

        // If at a checkpoint, don't move but maintain idle animation
        if (isAtCheckpoint)
        {
            animator?.SetBool("Move", false);
            if (waitIndicatorEffect != null)
            {
                waitIndicatorEffect.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                waitIndicatorEffect.gameObject.SetActive(false);
            }
            return;
        }

        // Normal movement
        Vector2 currentPosition = transform.position;
        // The direction is normalized, so each step is moveSpeed * deltaTime whatever the
        // remaining distance; at moveSpeed 5 and 0.02 s per frame the NPC moves 0.1 units. Z is
        // forced to 0 when the position is written.
        Vector2 directionToTarget = ((Vector2)currentNode.transform.position - currentPosition).normalized;
        Vector2 newPosition = currentPosition + directionToTarget * moveSpeed * Time.deltaTime;
        transform.position = new Vector3(newPosition.x, newPosition.y, 0f);
        
        // Update animation and sprite flip based on movement direction
        UpdateAnimationAndSprite(directionToTarget);

        // Distance is measured in 2D against this node's own arrivalDistance.
        if (Vector2.Distance(transform.position, currentNode.transform.position) <= currentNode.arrivalDistance)
        {
            HandleNodeArrival(currentNode);
        }
    }

    private void HandleNodeArrival(NPCNode currentNode)
    {
        // NPCNode fires its event only on the first call, so repeated arrivals at the same node
        // while waiting for the player do not fire it again.
        currentNode.TriggerNodeReached();

        // An unreleased stop node parks the NPC without advancing; a released stop node, or any
        // non-stop node, goes on to the player check.
        if (currentNode.stops && !currentNode.CanProceed())
        {
            isAtCheckpoint = true;
            animator?.SetBool("Move", false);
            Debug.Log($"🛑 Stopped at node: {currentNode.gameObject.name}");
            return;
        }

        ProceedToNextNode(currentNode);
    }

    private void ProceedToNextNode(NPCNode currentNode)
{
    // The player check comes before the last-node check and the index increment, so a distant
    // player leaves the NPC on the current node. Once the player comes near, Update moves it onto
    // that node again, arrival is detected again and this method runs once more.
    if (!IsPlayerNearby())
    {
        isWaitingForPlayer = true;
        animator?.SetBool("Move", false);
        
        if (waitIndicatorEffect != null)
        {
            waitIndicatorEffect.gameObject.SetActive(true);
            waitIndicatorEffect.Play();
        }
        Debug.Log("⏸️ Waiting for player to get closer...");
        return;
    }

    // At the last node movement ends for good; no later call resets isMoving.
    if (currentNode.isLastNode)
    {
        isMoving = false;
        animator?.SetBool("Move", false);
        
        if (waitIndicatorEffect != null)
        {
            waitIndicatorEffect.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            waitIndicatorEffect.gameObject.SetActive(false);
        }
        Debug.Log("🏁 Reached final destination!");
        return;
    }

    // The index advances only here, after the player check has passed.
    currentNodeIndex++;
    animator?.SetBool("Move", true);
    
    if (waitIndicatorEffect != null)
    {
        waitIndicatorEffect.gameObject.SetActive(false);
    }
    Debug.Log($"🚶 Moving to next node: {currentNodeIndex}");
}

    public void ContinueFromStop()
    {
        // Calls made while not parked at a checkpoint are ignored.
        if (!isAtCheckpoint) return;

        var currentNode = nodeManager.GetNodeAtIndex(currentNodeIndex);
        if (currentNode != null && currentNode.stops)
        {
            currentNode.ReleaseStop();
            isAtCheckpoint = false;
            // After the release this still applies the player check, so the NPC may go straight
            // into the waiting state instead of walking on.
            ProceedToNextNode(currentNode);
            Debug.Log("▶️ Continuing from stop point!");
        }
    }

    private bool IsPlayerNearby()
    {
        if (playerTransform == null)
        {
            Debug.LogError("⚠️ Player Transform is null!");
            // With no player reference the check always passes, so the NPC never waits for the
            // player.
            return true; // Assume player is nearby if we can't find them
        }

        float distance = Vector2.Distance(transform.position, playerTransform.position);
        Debug.Log($"📏 Distance to player: {distance:F2} / Required: {waitForPlayerDistance:F2}");
        return distance <= waitForPlayerDistance;
    }

    private void UpdateAnimationAndSprite(Vector2 direction)
    {
        if (animator != null)
        {
            // Always set move to true when moving, false when stopped
            animator.SetBool("Move", direction != Vector2.zero);
        }

        // A zero direction keeps the previous facing; a negative x component flips the sprite to
        // face left.
        if (spriteRenderer != null && direction != Vector2.zero)
        {
            // Only flip sprite when there's actual movement
            spriteRenderer.flipX = direction.x < 0;
        }
    }

    public void StopParticlesAndDisable()
    {
        if (waitIndicatorEffect != null)
        {
            waitIndicatorEffect.gameObject.SetActive(false);
        }
        // Disabling the component runs OnDisable, which also stops and clears the particles.
        this.enabled = false;
    }

    // Ensures particles are stopped when script is disabled
    private void StopParticleEffect()
    {
        if (waitIndicatorEffect != null)
        {
            waitIndicatorEffect.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            waitIndicatorEffect.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        StopParticleEffect();
    }

    private void OnDrawGizmos()
    {
        // nodeManager is only set in Start, so the path is drawn only once play has started.
        if (!showDebugPath || nodeManager == null) return;

        Gizmos.color = Color.green;
        Vector3 currentPos = transform.position;
        currentPos.z = 0f;

        // Draws one connected line from the NPC through every remaining node from the current
        // index onward, skipping null entries.
        for (int i = currentNodeIndex; i < nodeManager.NodeCount; i++)
        {
            var node = nodeManager.GetNodeAtIndex(i);
            if (node == null) continue;

            Vector3 nextPos = node.transform.position;
            nextPos.z = 0f;

            Gizmos.DrawLine(currentPos, nextPos);
            currentPos = nextPos;
        }

        // Show wait radius if enabled
        if (showWaitRadius && (isWaitingForPlayer || isAtCheckpoint))
        {
            // Red marks a checkpoint and yellow a wait for the player; the sphere's radius is the
            // wait distance.
            Gizmos.color = isAtCheckpoint ? Color.red : Color.yellow;
            Gizmos.DrawWireSphere(transform.position, waitForPlayerDistance);
        }
    }
}
