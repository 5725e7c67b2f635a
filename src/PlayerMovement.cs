using UnityEngine;
using Rewired; // Rewired 제어기 입력을 사용하기 위한 네임스페이스

public class PlayerMovement : MonoBehaviour
{
    [HideInInspector] public Vector2 moveDir; // 이동 방향
    [HideInInspector] public float lastHorizontalVector; // 마지막 수평 방향
    [HideInInspector] public float lastVerticalVector; // 마지막 수직 방향
    [HideInInspector] public Vector2 lastMovedVector; // 마지막으로 이동한 방향 (X, Y 정보)
    [HideInInspector] public Vector2 rightStickInput; // 오른쪽 스틱 입력

    private Vector2 cachedMoveDir;
    private Rigidbody2D rb;
    private BaseStats player;
    private DashColliderDisabler dashColliderDisabler;

    private const float movementThreshold = 0.1f;
    /// <summary>
    /// 0.0001 is 0.01 squared, so input with a magnitude under 0.01 counts as no input.
    /// </summary>
    private const float moveInputDeadzoneSqr = 0.0001f; // Skip movement when input is near zero (stops drift)

    [Header("Dash Settings")]
    [SerializeField] private bool dashEnabled = true; // 껐다 켜기 스위치
    [SerializeField] private float dashDuration = 0.2f; // 대쉬 지속 시간
    [SerializeField] private float dashSpeedMultiplier = 3f; // 대쉬 속도 배율
    [SerializeField] private float dashCooldown = 1f; // 대쉬 쿨타임
    [SerializeField] private float postDashFreezeTime = 0.15f; // 대쉬 후 멈출 시간
    [SerializeField] private AudioClip dashSoundClip; // 대쉬 소리 파일
    private bool canDash = true;
    private bool isFrozen = false; // 대쉬 후 멈춤 상태
    private bool isDashing = false;
    private float currentDashTime;
    private float currentDashSpeed;
    private Vector2 dashDirection;
    private float dashCooldownTimer;
    
    // Rewired 제어기 입력을 위한 참조
    private Rewired.Player rewiredPlayer;
    public bool isMoving { get; private set; } // 외부에서 읽기만 가능
    private const int PLAYER_ID = 0; // 첫 번째 플레이어 (기본값)


    public bool IsDashing()
    {
        return isDashing;
    }

    void Awake()
    {
        // Rewired 초기화 및 플레이어 가져오기
        rewiredPlayer = ReInput.players.GetPlayer(PLAYER_ID);
        if (rewiredPlayer == null)
        {
            Debug.LogError("Rewired Player not found! Make sure Rewired is properly initialized.");
        }
    }

    void Start()
    {
        Application.targetFrameRate = 60;
        // This is one sixtieth of a second, so physics steps line up with the 60 fps target.
        Time.fixedDeltaTime = 0.016666668f; // 60Hz fixed timestep

        player = BaseStats.instance;

        rb = GetComponent<Rigidbody2D>();
        // The body is driven by velocity, so extrapolation predicts ahead rather than lagging one
        // step.
        rb.interpolation = RigidbodyInterpolation2D.Extrapolate;  // velocity로 움직이므로 2D 외삽 사용
        rb.drag = 0f;

        lastMovedVector = new Vector2(1, 0);
        isMoving = false; // 초기화
        
        // Formation 객체에서 DashColliderDisabler 찾기
        GameObject formationObj = GameObject.Find("Formation");
        if (formationObj != null)
        {
            // 먼저 Formation에서 찾기
            dashColliderDisabler = formationObj.GetComponent<DashColliderDisabler>();
            
            // 만약 Formation에서 못 찾으면 자식 객체에서 찾기
            if (dashColliderDisabler == null)
            {
                dashColliderDisabler = formationObj.GetComponentInChildren<DashColliderDisabler>();
                if (dashColliderDisabler != null)
                {
                    Debug.Log("PlayerMovement: Found DashColliderDisabler on child object: " + dashColliderDisabler.gameObject.name);
                }
            }
            
            if (dashColliderDisabler != null)
            {
                Debug.Log("PlayerMovement: Found DashColliderDisabler component");
            }
            else
            {
                Debug.LogWarning("PlayerMovement: DashColliderDisabler component not found in Formation or its children. Attach it to the Formation GameObject!");
            }
        }
        else
        {
            Debug.LogWarning("PlayerMovement: Formation GameObject not found!");
        }

        CursorSwitcher.OnInputDeviceChanged += OnInputDeviceChanged;

        if (CursorSwitcher.instance != null)
        {
            usingGamepad = CursorSwitcher.instance.IsUsingGamepad;
        }

        Suspend.OnSuspend += HandleSuspend;
        Suspend.OnResume += HandleResume;
    }

    private void OnDestroy()
    {
        CursorSwitcher.OnInputDeviceChanged -= OnInputDeviceChanged;
        Suspend.OnSuspend -= HandleSuspend;
        Suspend.OnResume -= HandleResume;
    }

    private void OnInputDeviceChanged(bool isGamepad)
    {
        usingGamepad = isGamepad;
    }
    
    void Update()
    {

        // Outside the Gameplay state, input is cleared so FixedUpdate does not reuse a stale
        // direction.
        if (CombatManager.instance == null || CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
        {
            cachedMoveDir = Vector2.zero;
            moveDir = Vector2.zero;
            return;
        }

        // Rewired를 사용한 이동 입력 처리
        if (rewiredPlayer != null)
        {
            cachedMoveDir = new Vector2(
                rewiredPlayer.GetAxis("MovementHorizontal"),
                rewiredPlayer.GetAxis("MovementVertical")
            );
            moveDir = cachedMoveDir;
            
            // 이동 방향 업데이트
            if (moveDir.x != 0)
            {
                lastHorizontalVector = moveDir.x;
                // With a single axis held, lastMovedVector keeps only that axis. For example,
                // pressing right alone gives (x, 0) and drops the old y.
                lastMovedVector = new Vector2(lastHorizontalVector, 0f);
            }

            if (moveDir.y != 0)
            {
                lastVerticalVector = moveDir.y;
                lastMovedVector = new Vector2(0f, lastVerticalVector);
            }
            
            // With both axes held, both last values are used. This gives diagonal dashes when
            // there is no current input.
            if (moveDir.x != 0 && moveDir.y != 0)
            {
                lastMovedVector = new Vector2(lastHorizontalVector, lastVerticalVector);
            }
        }
        
        
        if (CombatManager.instance.canMove)
        {
            // 마우스 방향(또는 우스틱)쪽으로 플레이어 바라보게 함
            RotateTowardsMouseOrRightStick(); 
        }
        // This compares squared speed against 0.1 squared (0.01) to avoid a square root.
        isMoving = rb.velocity.sqrMagnitude > movementThreshold * movementThreshold;

        // 대쉬 입력 처리
        if (rewiredPlayer != null && rewiredPlayer.GetButtonDown("Dash"))
        {
            TryDash();
        }
    }

    void FixedUpdate()
    {
        Move();
    }

    void Move()
    {


        if (CombatManager.instance == null || CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
        {
            if (rb != null)
            {
                rb.velocity = Vector2.zero;
            }
            isMoving = false;
            return;
        }

        // The dash coroutine owns the velocity while dashing or frozen, so Move leaves it alone.
        if (CombatManager.instance.isGameOver || isDashing || isFrozen)
        {
            isMoving = false;
            return;
        }
        // 대쉬 중일 때는 일반 이동을 막음
        if (isDashing)
        {
            return;
        }
        moveDir = cachedMoveDir;

        // Dead zone: no input (or very small) → reset velocity and skip computation
        if (moveDir.sqrMagnitude < moveInputDeadzoneSqr)
        {
            rb.velocity = Vector2.zero;
            isMoving = false;
            return;
        }

        // moveSpeed 필드
        float targetMoveSpeed = player.CurrentMoveSpeed;

        float moveDirLength = moveDir.magnitude;
        // Input longer than 1 is clamped while analog magnitude below 1 is kept. For example,
        // (1,1) has length 1.414 and moves at full speed, while a stick at 0.5 moves at half
        // speed.
        float scaledMoveSpeed = Mathf.Min(moveDirLength, 1) * targetMoveSpeed;

        // velocity로 이동
        rb.velocity = (moveDir / moveDirLength) * scaledMoveSpeed;
        isMoving = true;
    }

    // 로테이션 
    void RotateTowardsMouseOrRightStick()
    {
        if (CombatManager.instance.canMove)
        {
            // Left/right axes for rotation
            if (rewiredPlayer != null)
            {
                rightStickInput = new Vector2(
                    rewiredPlayer.GetAxis("RotationHorizontal"),
                    rewiredPlayer.GetAxis("RotationVertical")
                );
            }
            
            Vector2 direction;
            
            if (usingGamepad)
            {
                // Only rotate when right stick is moved (deadzone = 0.1f)
                if (rightStickInput.sqrMagnitude > 0.01f)
                {
                    // Use right stick input for rotation
                    direction = rightStickInput;
                }
                else
                {
                    // Don't rotate when stick is in neutral position
                    return;
                }
            }
            else
            {
                // Calculate the direction based on the mouse position (mouse rotation)
                direction = (Vector2)(Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position);
            }
            
            // Calculate the angle 
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
            // Use Rigidbody2D.rotation for direct rotation
            rb.rotation = angle;
        }
    }


    private void HandleSuspend(string caller)
    {
        rb.velocity = Vector2.zero;
        isMoving = false;
    }
    private void HandleResume(string caller)
    {
        // This sets isMoving without checking input. The next update recomputes it.
        isMoving = true;
    }


    void TryDash()
    {
        if (CombatManager.instance == null || CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
        {
            return;
        }

        Debug.Log($"=== TryDash called - canDash: {canDash}, isDashing: {isDashing}, canMove: {CombatManager.instance.canMove}, dashEnabled: {dashEnabled} ===");
        
        if (!dashEnabled || !canDash || isDashing || !CombatManager.instance.canMove) 
        {
            return;

        }
            
        // 대쉬 방향 설정 (어느 방향키든 대쉬 가능하도록)
        dashDirection = moveDir.sqrMagnitude > 0.01f ? moveDir.normalized : lastMovedVector.normalized;

        if (dashDirection.sqrMagnitude > 0)
        {
            // Play dash sound
            if (dashSoundClip != null && SoundManager.Instance != null)
            {
                SoundManager.Instance.PlaySound(dashSoundClip, AudioEnums.SoundCategory.SFX);
            }
            
            StartCoroutine(PerformDash());
        }
    }

    private System.Collections.IEnumerator PerformDash()
    {
        isDashing = true;
        canDash = false;
        currentDashTime = dashDuration;
        currentDashSpeed = player.CurrentMoveSpeed * dashSpeedMultiplier;
        
        // 대쉬 시작 시 DashColliderDisabler 호출하여 충돌 무시 및 효과 적용
        if (dashColliderDisabler != null)
        {
            Debug.Log("PlayerMovement: Calling dashColliderDisabler.OnDashStart()");
            dashColliderDisabler.OnDashStart();
        }
        else
        {
            Debug.Log("PlayerMovement: dashColliderDisabler is null, skipping collider disable effect");
        }

        bool wasKinematic = rb.isKinematic;
        // The body is made dynamic so that velocity moves it even when it was kinematic.
        rb.isKinematic = false;

        // 대쉬 (남은 시간 비율의 제곱으로 감속)
        while (currentDashTime > 0)
        {
            // 게임 오버나 다른 상태 변화 감지
            if (CombatManager.instance.isGameOver)
            {
                break;
            }
            // Speed falls with the square of the remaining fraction. For example, with speed 10
            // and multiplier 3, the dash starts at 30, is 7.5 halfway through, and ends near 0.
            float t = currentDashTime / dashDuration;
            float easeOut = t * t; // EaseOutQuad: t^2
            float currentSpeed = Mathf.Lerp(0, currentDashSpeed, easeOut);
            rb.velocity = dashDirection * currentSpeed;
            currentDashTime -= Time.deltaTime;
            yield return null;
        }

        // 대쉬 후 멈춤
        if (postDashFreezeTime > 0)
        {
            // The freeze is awaited here, so the cooldown only starts after dash plus freeze. With
            // the defaults that is 0.2 + 0.15 seconds.
            yield return StartCoroutine(FreezeAfterDash());
        }

        isDashing = false;
        rb.velocity = Vector2.zero;
        // The freeze sets isKinematic to false when it ends, so the value saved before the dash is
        // restored here.
        rb.isKinematic = wasKinematic;
        // 대쉬 후 쿨타임 시작
        StartCoroutine(DashCooldown());
    }

    private System.Collections.IEnumerator FreezeAfterDash()
    {
        isFrozen = true;
        rb.velocity = Vector2.zero;
        rb.isKinematic = true;  // 완전 정지
        
        yield return new WaitForSeconds(postDashFreezeTime);
        
        isFrozen = false;
        rb.isKinematic = false;
    }

    private System.Collections.IEnumerator DashCooldown()
    {
        dashCooldownTimer = dashCooldown;
        while (dashCooldownTimer > 0)
        {
            dashCooldownTimer -= Time.deltaTime;
            yield return null;
        }
        canDash = true;
    }

    // 대쉬 쿨다운 진행률 가져오기 (0~1)
    public float GetDashCooldownProgress()
    {
        if (!canDash)
        {
            // This rises from 0 to 1 during the cooldown. For example, with 0.25 seconds left of
            // 1, it returns 0.75. It also returns 0 while dashing or frozen, because the timer
            // still holds the previous cooldown's end value. Before the first cooldown, the timer
            // is 0 and this returns 1.
            return 1 - (dashCooldownTimer / dashCooldown);
        }
        return 1; // 대쉬 가능하면 1 (풀)
    }

    // 대쉬 방향 가져오기
    public Vector2 GetDashDirection()
    {
        return dashDirection;
    }

    // 지속 시간 가져오기
    public float GetRemainingDashTime()
    {
        if (!isDashing)
        {
            return 0f; // 대쉬 중이 아니면 0
        }
        return currentDashTime; // 대쉬 중이면 남은 시간
    }

    public float GetDashDuration()
    {
        return dashDuration; // 대쉬 지속 시간 반환
    }


    // 멈춤 가져옴
    public bool IsFreezed()
    {
        return isFrozen;
    }

    // UI 모드로 전환
    public void SwitchToUIMode()
    {
        if (rewiredPlayer != null)
        {
            rewiredPlayer.controllers.maps.SetMapsEnabled(false, "Gameplay");
            rewiredPlayer.controllers.maps.SetMapsEnabled(true, "UI");
            isInUIMode = true;
        }
    }

    // 게임플레이 모드로 전환
    public void SwitchToGameplayMode()
    {
        if (rewiredPlayer != null)
        {
            rewiredPlayer.controllers.maps.SetMapsEnabled(true, "Gameplay");
            rewiredPlayer.controllers.maps.SetMapsEnabled(false, "UI");
            isInUIMode = false;
        }
    }

    // 현재 UI 모드인지 확인
    public bool IsInUIMode()
    {
        return isInUIMode;
    }

    // Track whether gamepad or mouse is currently in use - synced from CursorSwitcher
    private bool isInUIMode = false;
    private bool usingGamepad = false;
    
    // Public method to check current device
    public bool IsUsingGamepad()
    {
        return usingGamepad;
    }
    
    // Public method to check mouse usage - synced with CursorSwitcher
    public bool HasMouseMoved()
    {
        return !usingGamepad; // Mouse is used when not using gamepad
    }
    
    // Debug method kept for compatibility; only logs a warning
    public void ForceInputDevice(bool useGamepad)
    {
        Debug.LogWarning($"[PlayerMovement] ForceInputDevice called - this should be handled by CursorSwitcher now");
        // This method is kept for compatibility but the actual forcing should be done through CursorSwitcher
    }
    
    // Get the last mouse position delta
    public Vector3 GetLastMouseDelta()
    {
        return Vector3.zero; // No longer tracking mouse movement directly in PlayerMovement
    }
    
    // Public method to check if cursor visibility is forced by CursorSwitcher
    public bool IsCursorVisibilityForced()
    {
        return CursorSwitcher.instance != null && CursorSwitcher.instance.IsForceVisibilityActive;
    }
    
    // Public method to check if any gamepad controller is connected
    public bool IsGamepadConnected()
    {
        // Every Rewired joystick counts here, not only gamepads.
        return ReInput.controllers.GetJoysticks().Length > 0;
    }
    
    // Public method to get number of connected gamepad controllers
    public int GetConnectedGamepadCount()
    {
        return ReInput.controllers.GetJoysticks().Length;
    }
    
    // Public method to trigger emergency cursor recovery
    public void EmergencyCursorRecovery()
    {
        Debug.LogWarning("[PlayerMovement] Emergency cursor recovery initiated");
        if (CursorSwitcher.instance != null)
        {
            CursorSwitcher.instance.EmergencyCursorRecovery();
        }
    }
}
