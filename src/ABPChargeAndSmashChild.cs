using System;
using System.Collections;
using UnityEngine;

public class ABPChargeAndSmashChild : AdvancedBossPattern
{
	enum ChargeState
	{
		Preparing,
		Charging,
		Smashing,
		Complete
	}

	[SerializeField] private Material chargeMaterial;
	private Material originalMaterial;
	[Header("Components")]
	[SerializeField] private Transform spriteTransform;
	[SerializeField] private SpriteRenderer spriteRenderer;
	[SerializeField] private Animator animator;
	[SerializeField] private Collider2D bossCollider;
	
	[Header("Charge Settings")]
	[SerializeField] private float chargePreparationTime = 1f;
	[SerializeField] private float chargeSpeed = 10f;
	[SerializeField] private float attackOffset = 1f;
	
	[Header("Attack Settings")]
	[SerializeField] private GameObject attackPrefab;
	[SerializeField] private Transform attackSpawnPoint;
	[SerializeField] private bool useSpawnPoint;
	[SerializeField] private LayerMask wallLayer;
	[SerializeField] private Camera mainCamera;
	
	[Header("Charge Limits")]
	[SerializeField] private float maxChargeTime = 2f;
	
	[Header("Position Validation")]
	[SerializeField] private int maxPositionAttempts = 3;
	[SerializeField] private float minDistanceFromWalls = 1f;
	[SerializeField] private bool enforceArenaBounds = true;
	
	[Header("Arena Bounds")]
	[SerializeField] private Collider2D arenaCollider;
	
	[Header("Debug")]
	[SerializeField] private bool showDebugLogs = true;
	
	// Private variables
	private ChargeState currentState;
	private Vector3 targetPosition;
	private Vector3 chargeStartPosition;
	private Vector2 chargeDirection;
	private bool hasReachedTarget;
	private Transform formationTransform;
	private bool waitingForManualEnd;

	private void DebugLog(string message)
	{
		if (showDebugLogs && enableDebugLogs)
		{
			Debug.Log($"[ChargeAndSmash] {message}");
		}
	}

	/// <summary>
	/// Validation runs on every enable. It also overwrites the inspector's spriteRenderer and
	/// animator with components found on spriteTransform.
	/// </summary>
	private void OnEnable()
	{
		ValidateComponents();
		if (animator != null)
		{
			string[] requiredParams = { "preparing", "charge", "smash" };
			foreach (string param in requiredParams)
			{
				bool hasParam = false;
				foreach (var p in animator.parameters)
				{
					if (p.name == param && p.type == AnimatorControllerParameterType.Bool)
					{
						hasParam = true;
						break;
					}
				}
				if (!hasParam)
				{
					Debug.LogError($"Missing required animator parameter: {param} ❌");
				}
			}
		}
	}

	private void ValidateComponents()
	{
		if (spriteTransform != null)
		{
			spriteRenderer = spriteTransform.GetComponent<SpriteRenderer>();
			animator = spriteTransform.GetComponent<Animator>();
			
			if (animator != null)
			{
				DebugLog("Found animator on spriteTransform! ✅");
			}
			else
			{
				Debug.LogError($"No Animator found on spriteTransform ({spriteTransform.name})! ❌");
			}
		}
		else
		{
			Debug.LogError("SpriteTransform is not assigned! ❌");
		}

		// Debug log to verify animator and parameters
		if (animator != null)
		{
			foreach (var parameter in animator.parameters)
			{
				DebugLog($"Found parameter: {parameter.name} of type: {parameter.type}");
			}
		}

		if (bossCollider == null)
		{
			bossCollider = GetComponent<Collider2D>();
		}

		if (attackPrefab == null)
		{
			Debug.LogWarning("⚠️ Attack prefab not assigned!");
		}

		if (attackSpawnPoint == null && useSpawnPoint)
		{
			Debug.LogWarning("⚠️ Attack spawn point not assigned but useSpawnPoint is true!");
		}

		if (mainCamera == null)
		{
			mainCamera = Camera.main;
		}

		if (mainCamera == null)
		{
			Debug.LogWarning("⚠️ No camera reference found!");
		}
		
		if (enforceArenaBounds && arenaCollider == null)
		{
			Debug.LogWarning("⚠️ Arena collider not assigned but enforceArenaBounds is enabled!");
		}
		
		// Check if arena collider is set as trigger (recommended for trigger-based walls)
		if (arenaCollider != null && !arenaCollider.isTrigger)
		{
			Debug.LogWarning("⚠️ Arena collider should be set as a trigger (isTrigger = true)!");
		}

		// The material is captured when the component is enabled, before OnPatternStart swaps in
		// chargeMaterial. Every reset path restores this value.
		originalMaterial = spriteRenderer != null ? spriteRenderer.material : null;
		
		// The player is looked up once here. A player spawned after OnEnable leaves
		// formationTransform null, and OnPatternStart then stops.
		var player = GameObject.FindGameObjectWithTag("Player");
		if (player != null)
		{
			formationTransform = player.transform;
		}
	}


	protected override void OnPatternStart()
	{
		
		if (enableDebugLogs)
		{
			Debug.Log("Starting ChargeAndSmash pattern");
		}
		
		if (formationTransform == null)
		{
			Debug.LogError("Formation transform (player) not found!");
			return;
		}
		
		// Initialize state
		currentState = ChargeState.Preparing;
		hasReachedTarget = false;
		chargeStartPosition = transform.position;
		
		// Apply charge start effects
		if (spriteRenderer != null && chargeMaterial != null)
		{
			spriteRenderer.material = chargeMaterial;
		}
	}

	private void SetAnimatorState(string paramName, bool value)
	{
		if (animator != null)
		{
			bool currentValue = animator.GetBool(paramName);
			animator.SetBool(paramName, value);
			DebugLog($"Setting {paramName} from {currentValue} to {value}");
		}
		else
		{
			Debug.LogError($"Cannot set {paramName}: Animator is null! ❌");
		}
	}

	protected override IEnumerator ExecutePatternCoroutine()
	{
		float totalElapsedTime = 0f;
		
		// Preparation Phase
		currentState = ChargeState.Preparing;
		
		// Preparation phase
		float elapsedTime = 0f;
		SetAnimatorState("preparing", true);
		SetAnimatorState("charge", false);
		SetAnimatorState("smash", false);
		
		// Preparation counts toward patternDuration too; if patternDuration is not above
		// chargePreparationTime, the pattern ends before any charge happens.
		while (elapsedTime < chargePreparationTime)
		{
			elapsedTime += Time.deltaTime;
			totalElapsedTime += Time.deltaTime;
			
			// Check for timeout during preparation
			if (totalElapsedTime >= patternDuration)
			{
				DebugLog($"⚠️ Pattern duration timeout reached ({patternDuration}s)! Forcing pattern end.");
				// Don't execute the charge - just end the pattern
				yield break;
			}
			
			yield return null;
		}

		// Get target position after preparation
		Vector3 committedTargetPosition = GetValidChargePosition();
		
		// GetValidChargePosition returns Vector3.zero as its failure value, so a real target
		// exactly at the world origin also ends the pattern here.
		if (committedTargetPosition == Vector3.zero)
		{
			DebugLog("💨 Ending pattern due to no valid position found");
			yield break;
		}

		// Store charge parameters
		Vector2 committedChargeDirection = (committedTargetPosition - transform.position).normalized;
		targetPosition = committedTargetPosition;
		chargeDirection = committedChargeDirection;

		DebugLog($"Committed to charge target at: {committedTargetPosition}");

		// Charge Phase
		currentState = ChargeState.Charging;
		
		if (animator != null)
		{
			SetAnimatorState("preparing", false);
			SetAnimatorState("charge", true);
		}

		// Charge movement
		float chargeTimer = 0f;
		
		// Every exit from this loop goes through ExecuteSmash or breaks after it, so the wait
		// below always starts in the Smashing state.
		while (!hasReachedTarget)
		{
			totalElapsedTime += Time.deltaTime;
			
			// Check for timeout during charge
			if (totalElapsedTime >= patternDuration)
			{
				DebugLog($"⚠️ Pattern duration timeout reached ({patternDuration}s)! Forcing pattern end.");
				// Execute smash to end pattern at target early
				ExecuteSmash();
				break;
			}
			
			// Calculate remaining distance to target
			float remainingDistance = Vector2.Distance(transform.position, committedTargetPosition);
			
			// Check if we've reached the target position
			if (remainingDistance < 0.1f)
			{
				DebugLog("Reached target position! Stopping charge.");
				// Keep smash animation for effect but end pattern
				// Trigger animation will trigger the EndPatternManually when done
				ExecuteSmash();
				break;
			}

			// Calculate movement step
			float moveSpeed = chargeSpeed * Time.deltaTime;
			
			// Ensure we don't overshoot the target
			if (moveSpeed >= remainingDistance)
			{
				transform.position = committedTargetPosition;
				DebugLog("Reached target position! Stopping charge.");
				// Keep smash animation for effect but end pattern
				// Trigger animation will trigger the EndPatternManually when done
				ExecuteSmash();
				break;
			}

			// Move towards target position
			Vector3 newPosition = transform.position + (Vector3)(committedChargeDirection * moveSpeed);
			
			// Check if we would overshoot
			float distanceToNewPosition = Vector2.Distance(chargeStartPosition, newPosition);
			float totalChargeDistance = Vector2.Distance(chargeStartPosition, committedTargetPosition);
			
			if (distanceToNewPosition > totalChargeDistance)
			{
				DebugLog("Overshot target! Stopping at target position.");
				transform.position = committedTargetPosition;
				ExecuteSmash();
				break;
			}
			
			// Check if new position is within arena bounds
			if (enforceArenaBounds && arenaCollider != null && !IsPositionWithinArena(newPosition))
			{
				DebugLog("Reached arena boundary! Stopping charge.");
				ExecuteSmash();
				break;
			}
			
			// Move to new position
			transform.position = newPosition;

			// The contact check runs after the move because GetContacts reports physics contacts
			// from the last simulation step. A wall can therefore be detected up to one physics
			// step late.
			if (CheckWallCollision())
			{
				DebugLog("Hit a wall! Stopping charge.");
				ExecuteSmash();
				break;
			}

			// chargeTimer counts only the charge phase, while totalElapsedTime spans the whole
			// pattern. Both limits apply, and the lower one wins.
			chargeTimer += Time.deltaTime;
			if (chargeTimer >= maxChargeTime)
			{
				DebugLog("Charge time limit reached! Stopping charge.");
				ExecuteSmash();
				break;
			}

			yield return null;
		}

		// Start smash and wait for trigger animation callback to end pattern
		// Set flag that we're waiting for manual end
		waitingForManualEnd = true;
		
		// Wait for manual end from animation trigger
		// Check periodically in case animation event doesn't fire (safety net)
		while (currentState == ChargeState.Smashing && waitingForManualEnd)
		{
			// Check for timeout to prevent hanging forever
			if (totalElapsedTime >= patternDuration)
			{
				DebugLog($"⚠️ Pattern duration timeout reached ({patternDuration}s) during smash! Forcing pattern end.");
				waitingForManualEnd = false;
				break;
			}
			// Wait a bit before checking again, but don't exceed pattern duration
			float waitTime = 0.1f;
			float remainingTime = patternDuration - totalElapsedTime;
			if (remainingTime < waitTime)
			{
				// Force exit at pattern duration
				yield return new WaitForSeconds(remainingTime);
				totalElapsedTime += remainingTime;
				DebugLog($"⚠️ Pattern duration timeout reached ({patternDuration}s) during smash! Forcing pattern end.");
				waitingForManualEnd = false;
				break;
			}
			yield return new WaitForSeconds(waitTime);
			totalElapsedTime += waitTime;
		}
	}

	/// <summary>
	/// Returns true when the bounds check is off, the collider is missing or inactive, or the point
	/// is in the bounds box but no shape test confirms it. Only a point outside the axis-aligned
	/// bounds is ever rejected.
	/// </summary>
	private bool IsPositionWithinArena(Vector3 position)
	{
		if (!enforceArenaBounds || arenaCollider == null)
			return true;

		// Check if arena collider is enabled and active
		if (!arenaCollider.enabled || !arenaCollider.gameObject.activeInHierarchy)
		{
			DebugLog("⚠️ Arena collider is disabled or inactive, skipping bounds check");
			return true;
		}

		Vector2 point = new Vector2(position.x, position.y);
		
		// Get collider bounds
		Bounds bounds = arenaCollider.bounds;
		Vector2 min = new Vector2(bounds.min.x, bounds.min.y);
		Vector2 max = new Vector2(bounds.max.x, bounds.max.y);
		
		// First check: Simple bounds check (most reliable for EdgeColliders)
		if (point.x < min.x || point.x > max.x || point.y < min.y || point.y > max.y)
		{
			DebugLog($"Position {point} is outside arena bounds (Bounds: min={min}, max={max})");
			return false;
		}

		// For EdgeColliders, the collider bounds represent the arena area
		// If we're within the bounds, we're within the arena
		if (arenaCollider is EdgeCollider2D)
		{
			DebugLog($"Position {point} is within EdgeCollider2D bounds");
			return true;
		}

		// For other collider types, use Physics2D.OverlapPoint
		Collider2D[] cachedOverlaps = new Collider2D[10];
		ContactFilter2D filter = new ContactFilter2D();
		filter.NoFilter();
		filter.useTriggers = true; // Include trigger colliders
		filter.useLayerMask = false;
		
		int overlapCount = Physics2D.OverlapPoint(point, filter, cachedOverlaps);
		
		// Check if our specific collider is in the results
		for (int i = 0; i < overlapCount; i++)
		{
			if (cachedOverlaps[i] == arenaCollider)
			{
				DebugLog($"Position {point} is within arena (detected via OverlapPoint)");
				return true;
			}
		}

		// If OverlapPoint doesn't work, check if point is within or very close to collider
		// For closed colliders, being within bounds typically means we're inside
		if (arenaCollider is BoxCollider2D boxCollider)
		{
			// Use ClosestPoint as a fallback - if the point is inside, ClosestPoint should be very close
			Vector2 closestPoint = boxCollider.ClosestPoint(point);
			if (Vector2.Distance(point, closestPoint) < 0.01f)
			{
				DebugLog($"Position {point} is within BoxCollider2D (via ClosestPoint check)");
				return true;
			}
		}
		else if (arenaCollider is CircleCollider2D circleCollider)
		{
			// For CircleCollider2D, check if point is within radius
			Vector2 center = circleCollider.bounds.center;
			// The radius is scaled by the larger of the x and y scales, so a non-uniform scale
			// treats the circle as its larger radius.
			float radius = circleCollider.radius * Mathf.Max(circleCollider.transform.lossyScale.x, circleCollider.transform.lossyScale.y);
			float distance = Vector2.Distance(point, center);
			if (distance <= radius)
			{
				DebugLog($"Position {point} is within CircleCollider2D (distance: {distance}, radius: {radius})");
				return true;
			}
		}
		else if (arenaCollider is PolygonCollider2D)
		{
			// For PolygonCollider2D, try OverlapPoint with layer mask
			int layerMask = 1 << arenaCollider.gameObject.layer;
			filter = new ContactFilter2D();
			filter.layerMask = layerMask;
			filter.useTriggers = true;
			filter.useLayerMask = true;
			
			overlapCount = Physics2D.OverlapPoint(point, filter, cachedOverlaps);
			for (int i = 0; i < overlapCount; i++)
			{
				if (cachedOverlaps[i] == arenaCollider)
				{
					DebugLog($"Position {point} is within PolygonCollider2D (detected via layer-specific OverlapPoint)");
					return true;
				}
			}
		}

		// If we're within bounds but not detected, assume we're inside
		// This handles edge cases where OverlapPoint might not work correctly
		DebugLog($"⚠️ Position {point} is in bounds but not detected by any method. Collider type: {arenaCollider.GetType().Name}, Layer: {arenaCollider.gameObject.layer}, IsTrigger: {arenaCollider.isTrigger}");
		
		// Since we've already confirmed point is within bounds above, return true
		// This allows the boss to charge even if OverlapPoint doesn't detect it
		DebugLog($"⚠️ Using bounds check result (assuming inside for closed colliders)");
		return true;
	}

	/// <summary>
	/// The checks run from cheapest to most costly: arena bounds, then walls within
	/// minDistanceFromWalls, then camera view. Any failure rejects the position.
	/// </summary>
	private bool IsPositionValid(Vector3 position)
	{
		// First check if within arena bounds (if enforcing bounds)
		if (!IsPositionWithinArena(position))
		{
			DebugLog("❌ Position invalid: Outside arena bounds");
			return false;
		}

		// Check for walls using OverlapCircle
		Collider2D[] wallColliders = Physics2D.OverlapCircleAll(position, minDistanceFromWalls, wallLayer);
		if (wallColliders.Length > 0)
		{
			DebugLog("❌ Position invalid: Wall detected");
			return false;
		}

		// Check if position is within camera view
		if (mainCamera == null)
		{
			mainCamera = Camera.main;
		}
		if (mainCamera != null)
		{
			Vector3 viewportPos = mainCamera.WorldToViewportPoint(position);
			// Viewport coordinates run from 0 to 1 across the visible screen. A target anywhere
			// off screen is rejected, even one inside the arena.
			if (viewportPos.x < 0 || viewportPos.x > 1 || viewportPos.y < 0 || viewportPos.y > 1)
			{
				DebugLog("❌ Position invalid: Outside camera view");
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns Vector3.zero when nothing is found, and callers treat that as "no position".
	/// </summary>
	private Vector3 GetValidChargePosition()
	{
		if (formationTransform == null)
		{
			Debug.LogError("Formation transform is null!");
			return Vector3.zero;
		}

		// Get player position
		Vector3 playerPosition = formationTransform.position;
		
		// Try to get a valid position
		for (int attempt = 0; attempt < maxPositionAttempts; attempt++)
		{
			// Try the player's current position for the first attempt
			Vector3 testPosition = playerPosition;
			
			if (attempt > 0)
			{
				// For subsequent attempts, add some randomness
				float randomOffset = UnityEngine.Random.Range(-2f, 2f);
				testPosition += new Vector3(randomOffset, randomOffset, 0);
			}

			// Check if this position is valid (within bounds and no walls)
			bool isValid = IsPositionValid(testPosition);
			
			if (isValid)
			{
				DebugLog($"✅ Valid position found on attempt {attempt + 1}");
				return testPosition;
			}
			
			DebugLog($"⚠️ Attempt {attempt + 1} failed, trying new position");
		}

		// If player position is invalid, try to find a valid position closer to boss
		if (enforceArenaBounds && arenaCollider != null && arenaCollider.enabled)
		{
			DebugLog("⚠️ Player position invalid, trying to find position within arena bounds");
			Vector3 bossPosition = transform.position;
			Vector3 directionToPlayer = (playerPosition - bossPosition).normalized;
			
			// Try positions along the path to player, starting closer to boss
			float distance = Vector3.Distance(bossPosition, playerPosition);
			// This steps from a tenth of the way toward the player up to the full distance, taking
			// the first valid point. For a distance of 8, it tests 0.8, 1.6 and so on up to 8
			// units from the boss.
			for (int i = 1; i <= 10; i++)
			{
				float t = i / 10f;
				Vector3 testPosition = bossPosition + directionToPlayer * (distance * t);
				if (IsPositionValid(testPosition))
				{
					DebugLog($"✅ Found valid position within arena at {testPosition}");
					return testPosition;
				}
			}
		}

		DebugLog("❌ Failed to find valid position after all attempts");
		return Vector3.zero;
	}

	/// <summary>
	/// SpawnAttack is public and is not called in this class; it relies on chargeDirection from the
	/// last committed charge when no spawn point is used.
	/// </summary>
	public void SpawnAttack()
	{
		if (attackPrefab == null)
		{
			return;
		}

		// Get player reference
		var player = GameObject.FindGameObjectWithTag("Player");
		if (player == null)
		{
			DebugLog("⚠️ Cannot spawn attack: Player not found!");
			return;
		}

		// Determine spawn position based on settings
		Vector3 spawnPos;
		if (useSpawnPoint && attackSpawnPoint != null)
		{
			spawnPos = attackSpawnPoint.position;
		}
		else
		{
			// Spawn at boss position with slight offset in charge direction
			spawnPos = transform.position + (Vector3)(chargeDirection * attackOffset);
		}

		// Spawn attack
		GameObject attack = Instantiate(attackPrefab, spawnPos, Quaternion.identity);
		
		// Set attack direction and flip sprite if needed
		SpriteRenderer spriteRenderer = attack.GetComponent<SpriteRenderer>();
		if (spriteRenderer != null)
		{
			// In front of player will always be right, behind player will always be left
			bool flipX = player.transform.position.x > spawnPos.x;
			spriteRenderer.flipX = flipX;
			DebugLog("Attack spawned facing " + (flipX ? "right ➡️" : "left ⬅️"));
		}
		else
		{
			// If using 3D sprites, use the same logic for rotation
			float rotation = player.transform.position.x > spawnPos.x ? 0f : 180f; // right ➡️ or left ⬅️
			// A 180° turn around Y mirrors the object horizontally, which gives the same facing as
			// flipX for an object with no SpriteRenderer.
			attack.transform.rotation = Quaternion.Euler(0, rotation, 0);
		}

		DebugLog($"Spawned attack at {spawnPos} targeting player at {player.transform.position}");
	}

	/// <summary>
	/// EndPatternManually is meant to be called from an animation event at the end of the smash. It
	/// only clears the flags that the coroutine's wait loop checks.
	/// </summary>
	public void EndPatternManually()
	{
		if (!isPatternRunning)
		{
			Debug.LogWarning($"[{patternName}] Cannot end pattern - pattern is not running!");
			return;
		}
		
		if (enableDebugLogs)
		{
			Debug.Log($"[{patternName}] Ending pattern manually");
		}
		
		// Clear waiting flag so pattern can complete
		waitingForManualEnd = false;
		
		// Ensure we're in smashing state so pattern can complete
		if (currentState == ChargeState.Smashing)
		{
			// Moving to Complete happens only from Smashing; in any other state, clearing
			// waitingForManualEnd alone has no effect until the smash wait starts.
			currentState = ChargeState.Complete;
		}
		
		// Pattern will now complete naturally - the coroutine's while loop will exit
		if (enableDebugLogs)
		{
			Debug.Log($"[{patternName}] Pattern end signal sent");
		}
	}

	/// <summary>
	/// Setting hasReachedTarget is what stops the charge loop. Switching charge off before turning
	/// smash on keeps both animation bools from being true at once.
	/// </summary>
	private void ExecuteSmash()
	{
		hasReachedTarget = true;
		SetAnimatorState("charge", false);
		SetAnimatorState("smash", true);
		
		currentState = ChargeState.Smashing;
	}

	private bool CheckWallCollision()
	{
		if (bossCollider == null)
		{
			return false;
		}
		
		// GetContacts fills at most 4 contacts. With more touching colliders, a wall contact can
		// be left out of the check.
		ContactPoint2D[] contacts = new ContactPoint2D[4];
		int contactCount = bossCollider.GetContacts(contacts);
		
		for (int i = 0; i < contactCount; i++)
		{
			// This converts the contact's layer number into a bit to test against the wall mask.
			if (((1 << contacts[i].collider.gameObject.layer) & wallLayer) != 0)
			{
				return true;
			}
		}
		
		return false;
	}

	protected override void OnPatternEnd()
	{
		// Reset appearance to original
		if (spriteRenderer != null && originalMaterial != null)
		{
			spriteRenderer.material = originalMaterial;
		}

		// Reset all animations to false
		SetAnimatorState("preparing", false);
		SetAnimatorState("charge", false);
		SetAnimatorState("smash", false);
		
		// Ensure state is marked as complete
		currentState = ChargeState.Complete;
		
		// Clear waiting flag if still set
		waitingForManualEnd = false;
		
		DebugLog("Pattern ended");
	}

	protected override void OnPatternInterrupt()
	{
		// Reset appearance immediately
		if (spriteRenderer != null && originalMaterial != null)
		{
			spriteRenderer.material = originalMaterial;
		}

		// Reset all animations to false
		SetAnimatorState("preparing", false);
		SetAnimatorState("charge", false);
		SetAnimatorState("smash", false);
		
		// Ensure state is marked as complete
		currentState = ChargeState.Complete;
		
		// Clear waiting flag if still set
		waitingForManualEnd = false;
		
		DebugLog("Pattern interrupted");
	}

	void OnDisable()
	{
		// Clean up visual effects if pattern was cancelled
		if (spriteRenderer != null && originalMaterial != null)
		{
			spriteRenderer.material = originalMaterial;
		}
	}

	void OnDrawGizmosSelected()
	{
		// Draw gizmos for debugging
		if (formationTransform != null && Application.isPlaying)
		{
			Gizmos.color = Color.yellow;
			Gizmos.DrawLine(transform.position, targetPosition);
			Gizmos.DrawWireSphere(targetPosition, 0.5f);
		}
		
		// Visualize attack spawn point
		if (useSpawnPoint && attackSpawnPoint != null)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(attackSpawnPoint.position, 0.3f);
		}
	}
}
