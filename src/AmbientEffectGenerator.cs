/*
 * Spawns effect prefabs at random points on occupied tilemap cells that lie within the camera's
 * view. OnEnable picks the mode: either one burst a frame later, or a coroutine that spaces
 * spawnsPerCycle instances evenly across each cycle and may repeat. Every spawn first passes
 * ValidateSetup, which also refreshes the cache of non-null prefabs.
 * TryGetRandomSpawnWorldPosition then narrows the search to the cell band under the widened view
 * and samples world XY points until one lands on a tile. It returns a random point inside that
 * cell, at the tilemap's Z plus spawnZOffset.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Tilemaps;

/// <summary>
/// Spawns one or more VFX at random world points on occupied cells of a tilemap inside the camera view.
/// Continuous mode runs repeated "cycles": each cycle spawns a fixed number of instances spread across a time window,
/// for a perpetual ambient effect. Aimed at wall tilemaps made of many small tiles, but works
/// for other tile-aligned maps too.
/// </summary>
public class AmbientEffectGenerator : MonoBehaviour
{
    /// <summary>
    /// FormerlySerializedAs lets values saved under the older single-prefab field name load into
    /// this array.
    /// </summary>
    [Header("References")]
    [Tooltip("Each spawn picks one entry at random (null slots are skipped).")]
    [SerializeField]
    [FormerlySerializedAs("vfxPrefab")]
    private GameObject[] vfxPrefabs;

    [SerializeField] private Tilemap targetTilemap;
    /// <summary>
    /// Awake fills this from Camera.main when it is empty, and ValidateSetup blocks spawning if it
    /// is still null.
    /// </summary>
    [SerializeField] private Camera targetCamera;

    [Tooltip("Optional parent for spawned instances.")]
    [SerializeField] private Transform spawnParent;

    /// <summary>
    /// This has no effect when spawnParent is null, and only the cycle loop clears children;
    /// SpawnBurst and TrySpawnOne do not.
    /// </summary>
    [Tooltip("If set, destroys all children of spawnParent at the start of every cycle (fresh batch each loop).")]
    [SerializeField] private bool clearSpawnParentAtCycleStart;

    [Header("Continuous spawning")]
    [Tooltip("When true, runs a loop: spawns spawnsPerCycle instances spread across cycleDurationSeconds, then starts the next cycle.")]
    [SerializeField] private bool continuousSpawning = true;

    [Tooltip("How many instances to spawn each cycle.")]
    [SerializeField] private int spawnsPerCycle = 8;

    [Tooltip("Length of one cycle in seconds; spawns are spread evenly through this window.")]
    [SerializeField] private float cycleDurationSeconds = 10f;

    [Tooltip("When true, after each cycle finishes, the next cycle begins. If false, only one cycle runs.")]
    [SerializeField] private bool loopCycles = true;

    [Header("One-shot (when continuous spawning is off)")]
    [SerializeField] private bool spawnBurstOnStart = true;

    [Tooltip("Used only when continuous spawning is disabled; same as spawnsPerCycle if you prefer one field.")]
    [SerializeField] private int burstCount = 8;

    [Header("Placement")]
    [SerializeField] private float spawnZOffset;

    [Header("Sampling")]
    [Tooltip("Max tries per spawn: picks random world points in the camera band, then keeps only hits on the tilemap (good for walls made of many small tiles).")]
    [SerializeField] private int maxAttemptsPerSpawn = 128;

    [Header("Camera region")]
    [SerializeField] private float orthographicWorldMargin = 1f;
    /// <summary>
    /// Viewport-space padding past each edge for perspective cameras: 0.12 casts the corner rays at
    /// -0.12 and 1.12. Negative values are clamped to zero.
    /// </summary>
    [SerializeField] private float perspectiveViewportPadding = 0.12f;

    /// <summary>
    /// Handle to the running cycle coroutine, so OnEnable, OnDisable and RestartContinuousSpawning
    /// can stop it before starting another; it is null when no loop is tracked.
    /// </summary>
    private Coroutine _spawnLoopRoutine;
    /// <summary>
    /// Non-null entries of vfxPrefabs in their original order, rebuilt on every ValidateSetup call;
    /// it starts empty rather than null.
    /// </summary>
    private GameObject[] _resolvedVfxPrefabs = Array.Empty<GameObject>();

    private void Awake()
    {
        if (targetCamera == null)
        {
            targetCamera = Camera.main;
        }

        RebuildResolvedVfxPrefabs();
    }

    private void OnEnable()
    {
        if (!continuousSpawning)
        {
            if (spawnBurstOnStart)
            {
                StartCoroutine(SpawnBurstNextFrame());
            }

            return;
        }

        // Stopping any loop that is still running means re-enabling never leaves two cycle loops
        // spawning at once.
        if (_spawnLoopRoutine != null)
        {
            StopCoroutine(_spawnLoopRoutine);
        }

        _spawnLoopRoutine = StartCoroutine(SpawnCycleLoop());
    }

    private void OnDisable()
    {
        if (_spawnLoopRoutine != null)
        {
            StopCoroutine(_spawnLoopRoutine);
            // Clearing the handle lets the next OnEnable start a fresh loop.
            _spawnLoopRoutine = null;
        }
    }

    private IEnumerator SpawnBurstNextFrame()
    {
        yield return null;
        SpawnBurst(burstCount);
    }

    private IEnumerator SpawnCycleLoop()
    {
        // Each pass is one cycle; checking enabled ends the loop if the component was disabled
        // while the coroutine kept running.
        while (enabled)
        {
            // Validation runs again every cycle, so removing the tilemap, the camera or every
            // prefab ends the loop with one logged error.
            if (!ValidateSetup())
            {
                yield break;
            }

            if (clearSpawnParentAtCycleStart)
            {
                ClearSpawnParentChildren();
            }

            int count = Mathf.Max(0, spawnsPerCycle);
            float duration = Mathf.Max(0.0001f, cycleDurationSeconds);

            // With nothing to spawn and looping on, the loop idles one cycle length and then
            // re-reads the settings, so raising spawnsPerCycle later takes effect without a
            // restart.
            if (count == 0)
            {
                if (!loopCycles)
                {
                    yield break;
                }

                yield return new WaitForSeconds(duration);
                continue;
            }

            // Example: 8 spawns over 10 s gives a 1.25 s slice. The first spawn happens at once
            // and each later one follows a wait, so spawns land at 0, 1.25 … 8.75 s and the next
            // cycle begins at 10 s.
            float slice = duration / count;
            for (int i = 0; i < count; i++)
            {
                if (!enabled)
                {
                    yield break;
                }

                // A spawn that finds no occupied cell is skipped without a message, but the slice
                // is still waited, so the timing stays even.
                TrySpawnOne();
                yield return new WaitForSeconds(slice);
            }

            if (!loopCycles)
            {
                yield break;
            }
        }
    }

    public void TrySpawnOne()
    {
        if (!ValidateSetup())
        {
            return;
        }

        Vector3 world;
        if (!TryGetRandomSpawnWorldPosition(out world))
        {
            return;
        }

        Transform parent = spawnParent != null ? spawnParent : null;
        // ValidateSetup has just ensured the cache holds at least one prefab, which
        // PickRandomVfxPrefab needs for its index range.
        GameObject prefab = PickRandomVfxPrefab();
        Instantiate(prefab, world, Quaternion.identity, parent);
    }

    /// <summary>
    /// Unlike the cycle loop, this places every instance in the same frame, each from its own
    /// sample, and counts only the placements that succeed.
    /// </summary>
    public void SpawnBurst(int count)
    {
        if (!ValidateSetup())
        {
            return;
        }

        int placed = 0;
        for (int i = 0; i < count; i++)
        {
            Vector3 world;
            if (!TryGetRandomSpawnWorldPosition(out world))
            {
                continue;
            }

            Transform parent = spawnParent != null ? spawnParent : null;
            GameObject prefab = PickRandomVfxPrefab();
            Instantiate(prefab, world, Quaternion.identity, parent);
            placed++;
        }

        // Example: a count of 8 with 5 placements logs 5/8, while a count of zero or less places
        // nothing and logs nothing.
        if (placed < count)
        {
            Debug.LogWarning(
                $"{nameof(AmbientEffectGenerator)} on {name}: burst placed {placed}/{count}. " +
                "Widen camera margin or ensure tiles exist in the visible cell band.",
                this);
        }
    }

    /// <summary>Restart the continuous loop after inspector changes (optional).</summary>
    public void RestartContinuousSpawning()
    {
        // Does nothing while the component is inactive or in one-shot mode; otherwise it replaces
        // any running loop so the current settings start a fresh cycle.
        if (!isActiveAndEnabled || !continuousSpawning)
        {
            return;
        }

        if (_spawnLoopRoutine != null)
        {
            StopCoroutine(_spawnLoopRoutine);
        }

        _spawnLoopRoutine = StartCoroutine(SpawnCycleLoop());
    }

    /// <summary>
    /// The checks run in order (prefabs, then tilemap, then camera), and the first failure logs its
    /// error and returns.
    /// </summary>
    private bool ValidateSetup()
    {
        // Rebuilding here means each spawn path uses the current vfxPrefabs contents rather than
        // only those present at Awake.
        RebuildResolvedVfxPrefabs();
        if (_resolvedVfxPrefabs.Length == 0)
        {
            Debug.LogError($"{nameof(AmbientEffectGenerator)}: assign at least one VFX prefab in vfxPrefabs.", this);
            return false;
        }

        if (targetTilemap == null)
        {
            Debug.LogError($"{nameof(AmbientEffectGenerator)}: target tilemap is not assigned.", this);
            return false;
        }

        if (targetCamera == null)
        {
            Debug.LogError($"{nameof(AmbientEffectGenerator)}: no camera assigned and Camera.main is null.", this);
            return false;
        }

        return true;
    }

    private void RebuildResolvedVfxPrefabs()
    {
        if (vfxPrefabs == null || vfxPrefabs.Length == 0)
        {
            _resolvedVfxPrefabs = Array.Empty<GameObject>();
            return;
        }

        // The first pass counts non-null slots so the cache can be sized exactly, and the second
        // pass copies them. Example: [A, null, B] becomes [A, B].
        int n = 0;
        for (int i = 0; i < vfxPrefabs.Length; i++)
        {
            if (vfxPrefabs[i] != null)
            {
                n++;
            }
        }

        if (n == 0)
        {
            _resolvedVfxPrefabs = Array.Empty<GameObject>();
            return;
        }

        // The existing array is reused when its length already matches, so repeated validation
        // with a stable prefab set allocates nothing.
        if (_resolvedVfxPrefabs.Length != n)
        {
            _resolvedVfxPrefabs = new GameObject[n];
        }

        int j = 0;
        for (int i = 0; i < vfxPrefabs.Length; i++)
        {
            if (vfxPrefabs[i] != null)
            {
                _resolvedVfxPrefabs[j++] = vfxPrefabs[i];
            }
        }
    }

    private GameObject PickRandomVfxPrefab()
    {
        // The integer overload excludes the upper bound, so indices run from 0 to Length-1.
        int idx = UnityEngine.Random.Range(0, _resolvedVfxPrefabs.Length);
        return _resolvedVfxPrefabs[idx];
    }

    private void ClearSpawnParentChildren()
    {
        if (spawnParent == null)
        {
            return;
        }

        // Walks the children from the last index down to 0, destroying each child's GameObject.
        for (int i = spawnParent.childCount - 1; i >= 0; i--)
        {
            Destroy(spawnParent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Samples world XY in the camera band (with margin), keeps the first sample that lands on an occupied cell
    /// and picks a random world point inside that cell.
    /// </summary>
    private bool TryGetRandomSpawnWorldPosition(out Vector3 worldPos)
    {
        Tilemap map = targetTilemap;
        // All sampling and the final spawn position use this single Z, which is the tilemap's own
        // depth shifted by spawnZOffset.
        float zPlane = map.transform.position.z + spawnZOffset;

        if (!TryGetVisibleTileCellBounds(zPlane, out BoundsInt visibleCells))
        {
            worldPos = default;
            return false;
        }

        if (visibleCells.size.x <= 0 || visibleCells.size.y <= 0 || visibleCells.size.z <= 0)
        {
            worldPos = default;
            return false;
        }

        // Points are drawn uniformly over the widened view rectangle, not over the cell band, and
        // are then filtered by the band and by whether a tile exists.
        if (!TryGetExpandedViewWorldBoundsXY(zPlane, out Bounds viewBounds))
        {
            worldPos = default;
            return false;
        }

        // The attempts are independent. If tiles cover a tenth of the view, all 128 attempts miss
        // with probability 0.9^128, about one in 720,000.
        for (int attempt = 0; attempt < maxAttemptsPerSpawn; attempt++)
        {
            float x = UnityEngine.Random.Range(viewBounds.min.x, viewBounds.max.x);
            float y = UnityEngine.Random.Range(viewBounds.min.y, viewBounds.max.y);
            Vector3 sample = new Vector3(x, y, zPlane);

            if (!TryResolveOccupiedCellUnderWorldPoint(map, sample, visibleCells, out Vector3Int cell))
            {
                continue;
            }

            // The sample only chooses the cell; the returned point is drawn again at random inside
            // that cell.
            worldPos = GetRandomWorldPointWithinTileCell(map, cell, zPlane);
            return true;
        }

        worldPos = default;
        return false;
    }

    /// <summary>
    /// Checks the cell under the world point first; otherwise scans the other Z layers of the visible band
    /// at the same XY for an occupied cell.
    /// </summary>
    private static bool TryResolveOccupiedCellUnderWorldPoint(Tilemap tilemap, Vector3 worldPoint, BoundsInt visibleCells, out Vector3Int cell)
    {
        Vector3Int primary = tilemap.WorldToCell(worldPoint);
        if (visibleCells.Contains(primary) && tilemap.HasTile(primary))
        {
            cell = primary;
            return true;
        }

        // An XY outside the band can't match any layer, so the method fails here without scanning
        // Z.
        if (primary.x < visibleCells.xMin || primary.x >= visibleCells.xMax ||
            primary.y < visibleCells.yMin || primary.y >= visibleCells.yMax)
        {
            cell = default;
            return false;
        }

        // Scans the band's Z layers from lowest to highest and takes the first one holding a tile,
        // so the lowest occupied layer wins.
        for (int z = visibleCells.zMin; z < visibleCells.zMax; z++)
        {
            Vector3Int c = new Vector3Int(primary.x, primary.y, z);
            if (!tilemap.HasTile(c))
            {
                continue;
            }

            cell = c;
            return true;
        }

        cell = default;
        return false;
    }

    /// <summary>
    /// Returns a world point inside the given cell, with Z always overwritten to zPlane.
    /// </summary>
    private static Vector3 GetRandomWorldPointWithinTileCell(Tilemap tilemap, Vector3Int cell, float zPlane)
    {
        Grid grid = tilemap.layoutGrid;
        if (grid != null)
        {
            // Adds a uniform 0–1 offset to each cell coordinate. For example, cell (3, -2, 0) with
            // X and Y offsets 0.25 and 0.5 becomes (3.25, -1.5, …), which CellToLocalInterpolated
            // maps inside the cell before the tilemap transform takes it to world space.
            Vector3 localInterp = new Vector3(
                cell.x + UnityEngine.Random.Range(0f, 1f),
                cell.y + UnityEngine.Random.Range(0f, 1f),
                cell.z + UnityEngine.Random.Range(0f, 1f));
            Vector3 local = grid.CellToLocalInterpolated(localInterp);
            Vector3 p = tilemap.transform.TransformPoint(local);
            p.z = zPlane;
            return p;
        }

        Bounds cellLocal = tilemap.GetBoundsLocal(cell);
        // Bounds whose squared size is under 1e-8 leave no area to sample, so the cell centre is
        // used instead.
        if (cellLocal.size.sqrMagnitude < 0.00000001f)
        {
            Vector3 p0 = tilemap.GetCellCenterWorld(cell);
            p0.z = zPlane;
            return p0;
        }

        Vector3 localRand = new Vector3(
            UnityEngine.Random.Range(cellLocal.min.x, cellLocal.max.x),
            UnityEngine.Random.Range(cellLocal.min.y, cellLocal.max.y),
            UnityEngine.Random.Range(cellLocal.min.z, cellLocal.max.z));
        Vector3 world = tilemap.transform.TransformPoint(localRand);
        world.z = zPlane;
        return world;
    }

    /// <summary>
    /// Limits random picks to the portion of the tilemap that overlaps the (expanded) camera view at this Z,
    /// intersected with the map's own cell bounds.
    /// </summary>
    private bool TryGetVisibleTileCellBounds(float zPlane, out BoundsInt visibleCells)
    {
        Tilemap map = targetTilemap;
        BoundsInt mapBounds = map.cellBounds;

        if (!TryGetExpandedViewWorldBoundsXY(zPlane, out Bounds worldViewBounds))
        {
            visibleCells = default;
            return false;
        }

        // Converts the four corners of the widened view into cells, and their minimum and maximum
        // give the band.
        Vector3Int[] worldCornerCells =
        {
            map.WorldToCell(new Vector3(worldViewBounds.min.x, worldViewBounds.min.y, zPlane)),
            map.WorldToCell(new Vector3(worldViewBounds.max.x, worldViewBounds.min.y, zPlane)),
            map.WorldToCell(new Vector3(worldViewBounds.min.x, worldViewBounds.max.y, zPlane)),
            map.WorldToCell(new Vector3(worldViewBounds.max.x, worldViewBounds.max.y, zPlane))
        };

        int minXInclusive = worldCornerCells[0].x;
        // Maxima are kept exclusive (cell + 1) to match BoundsInt. Example: corner cells with x
        // from -10 to 9 give xMin -10 and an exclusive xMax of 10.
        int maxXExclusive = worldCornerCells[0].x + 1;
        int minYInclusive = worldCornerCells[0].y;
        int maxYExclusive = worldCornerCells[0].y + 1;
        int minZInclusive = worldCornerCells[0].z;
        int maxZExclusive = worldCornerCells[0].z + 1;

        for (int i = 1; i < worldCornerCells.Length; i++)
        {
            Vector3Int c = worldCornerCells[i];
            minXInclusive = Mathf.Min(minXInclusive, c.x);
            maxXExclusive = Mathf.Max(maxXExclusive, c.x + 1);
            minYInclusive = Mathf.Min(minYInclusive, c.y);
            maxYExclusive = Mathf.Max(maxYExclusive, c.y + 1);
            minZInclusive = Mathf.Min(minZInclusive, c.z);
            maxZExclusive = Mathf.Max(maxZExclusive, c.z + 1);
        }

        // Intersects with the map's cellBounds. For example, a band of x -10..10 against a map of
        // x -4..6 leaves -4..6.
        int x0 = Mathf.Max(mapBounds.xMin, minXInclusive);
        int x1 = Mathf.Min(mapBounds.xMax, maxXExclusive);
        int y0 = Mathf.Max(mapBounds.yMin, minYInclusive);
        int y1 = Mathf.Min(mapBounds.yMax, maxYExclusive);
        int z0 = Mathf.Max(mapBounds.zMin, minZInclusive);
        int z1 = Mathf.Min(mapBounds.zMax, maxZExclusive);

        // An empty intersection on any axis, Z included, means no visible cells, and every spawn
        // attempt fails.
        if (x0 >= x1 || y0 >= y1 || z0 >= z1)
        {
            visibleCells = default;
            return false;
        }

        visibleCells = new BoundsInt(new Vector3Int(x0, y0, z0), new Vector3Int(x1 - x0, y1 - y0, z1 - z0));
        return true;
    }

    /// <summary>
    /// Produces an axis-aligned world rectangle at zPlane, with a token depth of 0.01, covering the
    /// camera view plus a margin.
    /// </summary>
    private bool TryGetExpandedViewWorldBoundsXY(float zPlane, out Bounds worldBounds)
    {
        Camera cam = targetCamera;
        if (cam.orthographic)
        {
            // Example: orthographicSize 5, aspect 1.778 and margin 1 give half-extents of 9.89 by
            // 6, so a 19.78 by 12 rectangle centred on the camera's XY.
            float halfHeight = cam.orthographicSize + orthographicWorldMargin;
            float halfWidth = cam.orthographicSize * cam.aspect + orthographicWorldMargin;
            Vector3 c = cam.transform.position;
            Vector3 center = new Vector3(c.x, c.y, zPlane);
            Vector3 size = new Vector3(halfWidth * 2f, halfHeight * 2f, 0.01f);
            worldBounds = new Bounds(center, size);
            return true;
        }

        // For a perspective camera, rays are cast through the four padded viewport corners onto
        // zPlane, and the bounding box of the hits is taken.
        float pad = Mathf.Max(0f, perspectiveViewportPadding);
        Vector2 min = new Vector2(float.PositiveInfinity, float.PositiveInfinity);
        Vector2 max = new Vector2(float.NegativeInfinity, float.NegativeInfinity);

        for (int iu = 0; iu <= 1; iu++)
        {
            for (int iv = 0; iv <= 1; iv++)
            {
                float u = iu == 0 ? -pad : 1f + pad;
                float v = iv == 0 ? -pad : 1f + pad;
                if (!TryViewportToWorldOnPlane(u, v, zPlane, out Vector3 corner))
                {
                    // If any corner ray misses the plane, the whole result comes from the
                    // field-of-view estimate instead.
                    return TryFallbackFrustumBounds(zPlane, out worldBounds);
                }

                min.x = Mathf.Min(min.x, corner.x);
                min.y = Mathf.Min(min.y, corner.y);
                max.x = Mathf.Max(max.x, corner.x);
                max.y = Mathf.Max(max.y, corner.y);
            }
        }

        Vector3 centerPerspective = new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, zPlane);
        Vector3 sizePerspective = new Vector3(max.x - min.x, max.y - min.y, 0.01f);
        worldBounds = new Bounds(centerPerspective, sizePerspective);
        // A width or height of 0.0001 or less is reported as failure, even though the bounds have
        // been filled in.
        return sizePerspective.x > 0.0001f && sizePerspective.y > 0.0001f;
    }

    /// <summary>
    /// Intersects the camera ray through a viewport point with the plane of constant Z at zPlane.
    /// Plane.Raycast returns false when the ray is parallel to the plane or the plane lies behind
    /// the ray's origin.
    /// </summary>
    private bool TryViewportToWorldOnPlane(float u, float v, float zPlane, out Vector3 world)
    {
        Ray ray = targetCamera.ViewportPointToRay(new Vector3(u, v, 0f));
        Plane plane = new Plane(Vector3.forward, new Vector3(0f, 0f, zPlane));
        if (!plane.Raycast(ray, out float enter))
        {
            world = default;
            return false;
        }

        world = ray.GetPoint(enter);
        return true;
    }

    /// <summary>
    /// Estimates the view at zPlane from the vertical field of view and ignores camera rotation.
    /// Example: distance 10 and FOV 60 give a half-height of 10·tan 30° ≈ 5.77 and, at aspect
    /// 1.778, a half-width of about 10.26; each is then widened by orthographicWorldMargin.
    /// </summary>
    private bool TryFallbackFrustumBounds(float zPlane, out Bounds worldBounds)
    {
        Camera cam = targetCamera;
        float distance = Mathf.Abs(cam.transform.position.z - zPlane);
        float halfH = distance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float halfW = halfH * cam.aspect;

        halfH += orthographicWorldMargin;
        halfW += orthographicWorldMargin;

        Vector3 c = cam.transform.position;
        Vector3 center = new Vector3(c.x, c.y, zPlane);
        Vector3 size = new Vector3(halfW * 2f, halfH * 2f, 0.01f);
        worldBounds = new Bounds(center, size);
        return true;
    }
}
