/*
 * Draws an IMGUI overlay listing each active object tagged Player that carries UnitsStats. For
 * each unit it shows health, the kill and unkillable flags, enabled state, weapon controller
 * counts, collider state and health bar colour. Update handles the toggle key and rescans the
 * scene on a timer into a cached list. OnGUI builds the styles on first use, then renders that
 * list and skips entries destroyed since the last scan. DrawUnitInfo lays out one unit's rows and
 * adds warnings when weapon state disagrees with the kill state. Other scripts can also set panel
 * visibility.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// GUI Panel для отображения состояния игровых юнитов в реальном времени
/// Показывает: HP, isKilled, isUnkillable, состояние weapon controllers, и т.д.
/// </summary>
public class PlayerUnitDebugPanel : MonoBehaviour
{
    [Header("GUI Configuration")]
    [SerializeField] private bool showDebugPanel = true;
    /// <summary>
    /// Read through the legacy Input class every frame, whether or not the panel is shown.
    /// </summary>
    [SerializeField] private KeyCode toggleKey = KeyCode.F2;
    /// <summary>
    /// Panel size and margin are in screen pixels; with the defaults the panel spans x from 20 to
    /// 520 and y from 20 to 620.
    /// </summary>
    [SerializeField] private int panelWidth = 500;
    [SerializeField] private int panelHeight = 600;
    [SerializeField] private int margin = 20;
    /// <summary>
    /// Base size for labels; headers use this plus two and unit titles plus one.
    /// </summary>
    [SerializeField] private int fontSize = 11;

    [Header("Display Options")]
    [SerializeField] private bool showWeaponDetails = true;
    [SerializeField] private bool showComponentStatus = true;
    [SerializeField] private bool autoRefresh = true;
    /// <summary>
    /// Seconds between automatic rescans, measured on scaled Time.time, so the default 0.1 scans up
    /// to ten times a second and stops while timeScale is zero.
    /// </summary>
    [SerializeField] private float refreshInterval = 0.1f;

    /// <summary>
    /// Rebuilt on each refresh; between refreshes it can hold units that were destroyed, which the
    /// drawing code filters out.
    /// </summary>
    private List<UnitsStats> playerUnits = new List<UnitsStats>();
    
    /// <summary>
    /// These stay null until the first OnGUI call, because GUI.skin can only be read inside OnGUI.
    /// </summary>
    private GUIStyle headerStyle;
    private GUIStyle labelStyle;
    private GUIStyle valueStyle;
    private GUIStyle boxStyle;
    private GUIStyle warningStyle;
    private GUIStyle errorStyle;
    
    /// <summary>
    /// Starts at zero, so the first timed refresh happens once Time.time passes the interval.
    /// </summary>
    private float lastRefreshTime;
    
    /// <summary>
    /// Установить видимость панели из внешнего источника
    /// </summary>
    public void SetPanelVisible(bool visible)
    {
        showDebugPanel = visible;
        Debug.Log($"[PlayerUnitDebugPanel] Panel visibility set to: {visible}");
    }
    
    /// <summary>
    /// Переключить видимость панели
    /// </summary>
    public void TogglePanel()
    {
        showDebugPanel = !showDebugPanel;
        Debug.Log($"[PlayerUnitDebugPanel] Panel toggled. Now visible: {showDebugPanel}");
    }
    
    void Start()
    {
        // OnEnable has already scanned on first enable, so this second scan just gives an
        // up-to-date count for the log.
        RefreshPlayerUnits();
        Debug.Log($"[PlayerUnitDebugPanel] Started. Found {playerUnits.Count} player units. Press {toggleKey} to toggle panel.");
    }
    
    void OnEnable()
    {
        // Rescans whenever the component is re-enabled, so the list is not left over from before
        // it was disabled.
        RefreshPlayerUnits();
    }
    
    void Update()
    {
        // Переключение панели по клавише
        if (Input.GetKeyDown(toggleKey))
        {
            // Only hides drawing; timed rescans below continue while the panel is off.
            showDebugPanel = !showDebugPanel;
        }
        
        // Автоматическое обновление данных
        if (autoRefresh && Time.time - lastRefreshTime > refreshInterval)
        {
            RefreshPlayerUnits();
            lastRefreshTime = Time.time;
        }
    }
    
    void InitializeGUIStyles()
    {
        // Заголовок
        headerStyle = new GUIStyle(GUI.skin.label);
        headerStyle.fontSize = fontSize + 2;
        headerStyle.fontStyle = FontStyle.Bold;
        headerStyle.normal.textColor = Color.yellow;
        headerStyle.alignment = TextAnchor.MiddleCenter;
        
        // Метка
        labelStyle = new GUIStyle(GUI.skin.label);
        labelStyle.fontSize = fontSize;
        labelStyle.normal.textColor = Color.white;
        
        // Значение
        valueStyle = new GUIStyle(GUI.skin.label);
        valueStyle.fontSize = fontSize;
        valueStyle.normal.textColor = Color.cyan;
        valueStyle.fontStyle = FontStyle.Bold;
        
        // Фон панели
        boxStyle = new GUIStyle(GUI.skin.box);
        // A 2 by 2 texture of 85 percent opaque black is stretched behind the panel as its
        // background.
        Texture2D backgroundTexture = MakeTex(2, 2, new Color(0f, 0f, 0f, 0.85f));
        if (backgroundTexture != null)
        {
            boxStyle.normal.background = backgroundTexture;
        }
        
        // Предупреждение
        warningStyle = new GUIStyle(GUI.skin.label);
        warningStyle.fontSize = fontSize;
        warningStyle.normal.textColor = Color.yellow;
        warningStyle.fontStyle = FontStyle.Bold;
        
        // Ошибка
        errorStyle = new GUIStyle(GUI.skin.label);
        errorStyle.fontSize = fontSize;
        errorStyle.normal.textColor = Color.red;
        errorStyle.fontStyle = FontStyle.Bold;
    }
    
    Texture2D MakeTex(int width, int height, Color col)
    {
        // One colour entry per pixel, width times height, all set to the same value.
        Color[] pix = new Color[width * height];
        for (int i = 0; i < pix.Length; i++)
        {
            pix[i] = col;
        }
        
        Texture2D result = new Texture2D(width, height);
        result.SetPixels(pix);
        // Apply uploads the pixel changes to the GPU; without it the texture would not show the
        // colour.
        result.Apply();
        return result;
    }
    
    void RefreshPlayerUnits()
    {
        // Clearing first means units that lost the tag or were destroyed drop out on each scan.
        playerUnits.Clear();
        
        // Ищем всех юнитов с тегом "Player"
        GameObject[] playerObjects = GameObject.FindGameObjectsWithTag("Player");
        // FindGameObjectsWithTag returns only active objects, so inactive player units are not
        // listed.
        foreach (GameObject playerObj in playerObjects)
        {
            UnitsStats unitsStats = playerObj.GetComponent<UnitsStats>();
            // Tagged objects without UnitsStats are skipped.
            if (unitsStats != null)
            {
                playerUnits.Add(unitsStats);
            }
        }
    }
    
    void OnGUI()
    {
        // OnGUI runs for several events per frame; returning here draws nothing and skips style
        // setup.
        if (!showDebugPanel)
            return;
        
        // Убеждаемся что стили инициализированы
        if (headerStyle == null || boxStyle == null)
            InitializeGUIStyles();
        
        // Рисуем фон панели (используем простой фон если boxStyle еще не готов)
        Rect panelRect = new Rect(margin, margin, panelWidth, panelHeight);
        if (boxStyle != null)
        {
            GUI.Box(panelRect, "", boxStyle);
        }
        else
        {
            // Fallback: простой фон
            Color oldColor = GUI.backgroundColor;
            GUI.backgroundColor = new Color(0f, 0f, 0f, 0.8f);
            GUI.Box(panelRect, "");
            GUI.backgroundColor = oldColor;
        }
        
        // Начало области панели
        GUILayout.BeginArea(panelRect);
        GUILayout.BeginVertical();
        
        // Заголовок
        GUILayout.Label("Player Units Debug Panel", headerStyle);
        GUILayout.Label($"Panel Active: {showDebugPanel} | Time: {Time.time:F1}", labelStyle);
        GUILayout.Space(5);
        
        // Кнопки управления
        GUILayout.BeginHorizontal();
        GUILayout.Label($"Press {toggleKey} to toggle | Units: {playerUnits.Count}", labelStyle);
        // A manual refresh does not reset lastRefreshTime, so the timer keeps its own schedule.
        if (GUILayout.Button("Refresh", GUILayout.Width(80)))
        {
            RefreshPlayerUnits();
        }
        GUILayout.EndHorizontal();
        
        // Параметры отображения
        GUILayout.BeginHorizontal();
        // The toggles write straight back to the serialized options and take effect from the next
        // unit drawn.
        showWeaponDetails = GUILayout.Toggle(showWeaponDetails, "Weapon Details", GUILayout.Width(150));
        showComponentStatus = GUILayout.Toggle(showComponentStatus, "Component Status", GUILayout.Width(150));
        GUILayout.EndHorizontal();
        
        GUILayout.Space(5);
        
        // Информация о юнитах
        if (playerUnits.Count == 0)
        {
            GUILayout.Label("No player units found!", errorStyle);
            GUILayout.Label("Make sure player units have 'Player' tag", labelStyle);
            GUILayout.Label("and UnitsStats component attached.", labelStyle);
        }
        else
        {
            // Counts only entries that still pass Unity's null check, so the message below shows
            // when every cached unit has been destroyed.
            int validUnits = 0;
            foreach (UnitsStats unit in playerUnits)
            {
                if (unit == null || unit.gameObject == null)
                    continue;
                    
                DrawUnitInfo(unit);
                GUILayout.Space(10);
                validUnits++;
            }
            
            if (validUnits == 0)
            {
                GUILayout.Label("All units are null or destroyed!", errorStyle);
            }
        }
        
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
    
    void DrawUnitInfo(UnitsStats unit)
    {
        if (unit == null || unit.gameObject == null)
            return;
            
        string unitName = unit.gameObject.name;
        // Red title for a killed unit, green otherwise.
        Color statusColor = unit.IsKilled() ? Color.red : Color.green;
        
        // Заголовок юнита
        GUIStyle unitHeaderStyle = new GUIStyle(headerStyle);
        unitHeaderStyle.normal.textColor = statusColor;
        unitHeaderStyle.fontSize = fontSize + 1;
        unitHeaderStyle.alignment = TextAnchor.MiddleLeft;
        
        GUILayout.Label($"━━━ {unitName} ━━━", unitHeaderStyle);
        
        // HP
        GUILayout.BeginHorizontal();
        GUILayout.Label("Health:", labelStyle, GUILayout.Width(120));
        float currentHp = unit.CurrentHealth;
        float maxHp = unit.ModifiedMaxHealth;
        // Zero max health gives 0 percent instead of dividing by zero; for 30 of 80 the value is
        // 37.5.
        float hpPercent = maxHp > 0 ? (currentHp / maxHp * 100f) : 0f;
        
        // Above 50 is green, above 25 yellow, and anything else red, so exactly 50 shows yellow,
        // as does 37.5 from the example.
        Color hpColor = hpPercent > 50f ? Color.green : (hpPercent > 25f ? Color.yellow : Color.red);
        GUIStyle hpStyle = new GUIStyle(valueStyle);
        hpStyle.normal.textColor = hpColor;
        
        GUILayout.Label($"{currentHp:F1} / {maxHp:F1} ({hpPercent:F1}%)", hpStyle);
        GUILayout.EndHorizontal();
        
        // isKilled
        GUILayout.BeginHorizontal();
        GUILayout.Label("isKilled:", labelStyle, GUILayout.Width(120));
        bool isKilled = unit.IsKilled();
        GUIStyle killedStyle = isKilled ? errorStyle : valueStyle;
        killedStyle.normal.textColor = isKilled ? Color.red : Color.green;
        GUILayout.Label(isKilled ? "TRUE ⚠️" : "FALSE ✓", killedStyle);
        GUILayout.EndHorizontal();
        
        // isUnkillable
        GUILayout.BeginHorizontal();
        GUILayout.Label("isUnkillable:", labelStyle, GUILayout.Width(120));
        // Read straight from the public field, not through a method as the kill state is.
        bool isUnkillable = unit.isUnkillable;
        GUIStyle unkillableStyle = isUnkillable ? warningStyle : valueStyle;
        GUILayout.Label(isUnkillable ? "TRUE 🛡️" : "FALSE", unkillableStyle);
        GUILayout.EndHorizontal();
        
        // Component Status
        if (showComponentStatus)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("UnitsStats Enabled:", labelStyle, GUILayout.Width(120));
            bool isEnabled = unit.enabled;
            GUIStyle enabledStyle = isEnabled ? valueStyle : errorStyle;
            enabledStyle.normal.textColor = isEnabled ? Color.green : Color.red;
            GUILayout.Label(isEnabled ? "ENABLED" : "DISABLED", enabledStyle);
            GUILayout.EndHorizontal();
        }
        
        // Weapon Controllers
        int enabledWeapons = 0;
        int disabledWeapons = 0;
        int totalWeapons = 0;
        
        if (showWeaponDetails)
        {
            // Passing true includes controllers on inactive children, so the total also counts
            // disabled objects.
            WeaponController[] weapons = unit.GetComponentsInChildren<WeaponController>(true);
            totalWeapons = weapons.Length;
            
            foreach (WeaponController weapon in weapons)
            {
                if (weapon != null)
                {
                    if (weapon.enabled)
                        enabledWeapons++;
                    else
                        disabledWeapons++;
                }
            }
            
            GUILayout.BeginHorizontal();
            GUILayout.Label("Weapon Controllers:", labelStyle, GUILayout.Width(120));
            string weaponInfo = $"{enabledWeapons} enabled, {disabledWeapons} disabled (Total: {totalWeapons})";
            // Disabled weapons on a living unit are drawn in the warning colour.
            GUIStyle weaponStyle = disabledWeapons > 0 && !isKilled ? 
                warningStyle : valueStyle;
            GUILayout.Label(weaponInfo, weaponStyle);
            GUILayout.EndHorizontal();
            
            if (disabledWeapons > 0 && !isKilled)
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label("", labelStyle, GUILayout.Width(20)); // Отступ
                GUILayout.Label("⚠️ WARNING: Weapons disabled but unit not killed!", warningStyle);
                GUILayout.EndHorizontal();
            }
        }
        
        // Collider состояние
        Collider2D col = unit.GetComponent<Collider2D>();
        if (col != null)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("Collider Enabled:", labelStyle, GUILayout.Width(120));
            bool colEnabled = col.enabled;
            GUIStyle colStyle = colEnabled ? valueStyle : errorStyle;
            colStyle.normal.textColor = colEnabled ? Color.green : Color.red;
            GUILayout.Label(colEnabled ? "ENABLED" : "DISABLED", colStyle);
            GUILayout.EndHorizontal();
        }
        
        // Health Bar цвет (если есть)
        if (unit.healthBar != null)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("Health Bar Color:", labelStyle, GUILayout.Width(120));
            Color hbColor = unit.healthBar.color;
            // Exact colour equality, so only pure red or pure yellow gets a name; any other colour
            // prints as its RGBA string.
            string colorName = hbColor == Color.red ? "RED" : (hbColor == Color.yellow ? "YELLOW" : hbColor.ToString());
            GUILayout.Label(colorName, valueStyle);
            GUILayout.EndHorizontal();
        }
        
        // Предупреждения
        if (isKilled && enabledWeapons > 0)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("", labelStyle, GUILayout.Width(20));
            GUILayout.Label("⚠️ Unit is killed but has enabled weapons!", warningStyle);
            GUILayout.EndHorizontal();
        }
        
        if (!isKilled && disabledWeapons > 0 && showWeaponDetails)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("", labelStyle, GUILayout.Width(20));
            GUILayout.Label("⚠️ Unit not killed but has disabled weapons!", warningStyle);
            GUILayout.EndHorizontal();
        }
    }
}
