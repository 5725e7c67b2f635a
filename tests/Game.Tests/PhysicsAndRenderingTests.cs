// Enemies, the following camera and Live2D loop points, through the engine
// parts they rest on: camera view, layered and scaled wall queries, tilemap bounds, animator state time.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Host;

public class PhysicsAndRenderingTests
{
    /// <summary>
    /// Builds a named object at a position with a BoxCollider2D of the given size on the given
    /// layer, which defaults to layer 0; the scenery box stays on that layer.
    /// </summary>
    static GameObject Box(string name, Vector3 position, Vector2 size, int layer = 0)
    {
        var go = new GameObject(name) { layer = layer };
        go.transform.position = position;
        go.AddComponent<BoxCollider2D>().size = size;
        return go;
    }

    [Fact]
    public void EnemyScreenCleaner_destroys_the_enemies_inside_the_main_cameras_view()
    {
        GameObject inView = null, outside = null;
        EnemyScreenCleaner cleaner = null;
        Host.Boot(() =>
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.transform.position = new Vector3(0f, 0f, -10f);
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 5f;
            // 1920 x 1080: the view is 5 units high each way and 8.9 wide.
            inView = new GameObject("Near") { tag = "GroundEnemy" };
            // Near sits at x 8.5, y 4, inside the 8.89 and 5 half extents; Far at x 9.5 lies past
            // the right edge.
            inView.transform.position = new Vector3(8.5f, 4f, 0f);
            outside = new GameObject("Far") { tag = "GroundEnemy" };
            outside.transform.position = new Vector3(9.5f, 0f, 0f);
            cleaner = Host.Add<EnemyScreenCleaner>("Cleaner");
        });
        // The steps come before the checks because destruction happens after the call. A destroyed
        // object then compares equal to null through Unity's overloaded ==.
        cleaner.ClearEnemiesInView();
        EngineHost.Step(30);
        Assert.True(inView == null);
        Assert.False(outside == null);
    }

    [Fact]
    public void WallAvoidanceBehavior_steers_away_from_walls_on_its_layers_only()
    {
        WallAvoidanceBehavior avoid = null;
        Host.Boot(() =>
        {
            EngineHost.DefineLayer(8, "Wall");
            // The wall spans x 0.5 to 0.7 on layer 8, to the right of the enemy at the origin; the
            // scenery box mirrors it on the left on layer 0.
            Box("Wall", new Vector3(0.6f, 0f, 0f), new Vector2(0.2f, 4f), 8);
            Box("Scenery", new Vector3(-0.6f, 0f, 0f), new Vector2(0.2f, 4f));
            avoid = new GameObject("Enemy") { tag = "GroundEnemy" }.AddComponent<WallAvoidanceBehavior>();
            // Only the Wall layer is in the mask, so the scenery box on the left must not affect
            // the result.
            Set(avoid, "wallLayers", (LayerMask)LayerMask.GetMask("Wall"));
        });
        EngineHost.Step(2);
        Assert.True(avoid.IsNearWall);
        // The direction points to negative x, away from the wall, with y near zero because the
        // wall is level with the enemy.
        Assert.True(avoid.AvoidanceDirection.x < -1f);
        Assert.True(Mathf.Abs(avoid.AvoidanceDirection.y) < 1e-3f);
    }

    [Fact]
    public void WallAvoidanceBehavior_moves_an_enemy_out_of_a_scaled_wall_to_the_first_free_point()
    {
        WallAvoidanceBehavior avoid = null;
        Host.Boot(() =>
        {
            EngineHost.DefineLayer(8, "Wall");
            // A unit box scaled by 3 covers -1.5..1.5.
            Box("Wall", Vector3.zero, Vector2.one, 8).transform.localScale = new Vector3(3f, 3f, 1f);
            avoid = new GameObject("Enemy") { tag = "GroundEnemy" }.AddComponent<WallAvoidanceBehavior>();
            // The enemy starts at x 0.2, inside the wall, 1.3 from its right edge and 1.7 from its
            // left.
            avoid.transform.position = new Vector3(0.2f, 0f, 0f);
            Set(avoid, "wallLayers", (LayerMask)LayerMask.GetMask("Wall"));
        });
        EngineHost.Step(40);
        // The expected x of 1.7 is 0.2 past the right edge at 1.5, the nearer side, and y stays 0.
        Assert.Equal(1.7f, avoid.transform.position.x, 3);
        Assert.Equal(0f, avoid.transform.position.y, 3);
    }

    [Fact]
    public void CameraMovement_keeps_the_view_inside_the_tiles_BaseMapGenerator_laid()
    {
        CameraMovement follow = null;
        Transform player = null;
        Host.Boot(() =>
        {
            player = new GameObject("Player").transform;
            // The player is far to the right of the map, so the x the camera wants must be
            // clamped.
            player.position = new Vector3(100f, 3f, 0f);
            follow = Host.FollowCameraOverMap(player);
        });
        EngineHost.Step(3);
        // Tiles cover -20..20 by -10..10; the view is 16/9 * 5 = 8.89 units wide each way.
        Assert.Equal(20f - 5f * 16f / 9f, follow.transform.position.x, 3);
        // y 3 plus the half height of 5 is 8, inside the top edge at 10, so y is not clamped.
        Assert.Equal(3f, follow.transform.position.y, 3);
    }

    [Fact]
    public void CameraMovement_keeps_a_room_chosen_before_its_first_frame_setup()
    {
        CameraMovement follow = null;
        Host.Boot(() =>
        {
            var player = new GameObject("Player").transform;
            player.position = new Vector3(100f, 3f, 0f);
            follow = Host.FollowCameraOverMap(player);
            // A second room: 20 x 20 tiles under a grid at (30, -10).
            var grid = new GameObject("Room grid").AddComponent<Grid>();
            grid.transform.position = new Vector3(30f, -10f, 0f);
            var room = new GameObject("Room");
            room.transform.SetParent(grid.transform, false);
            var generator = Host.Add<BaseMapGenerator>("Room generator");
            generator.tilemapObject = room;
            generator.baseTile = ScriptableObject.CreateInstance<UnityEngine.Tilemaps.Tile>();
            generator.mapSize = new Vector2Int(20, 20);
            // GenerateTilemap lays the 20 x 20 tiles and leaves a Tilemap on the room object,
            // which the next line reads back.
            generator.GenerateTilemap();
            // The room's tilemap is appended as index 1 after the map's own, all before the
            // camera's first frame.
            follow.tilemaps = new[] { follow.tilemaps[0], room.GetComponent<UnityEngine.Tilemaps.Tilemap>() };
        });
        // A room trigger the player starts in switches rooms, as TilemapTrigger does.
        follow.SetTilemapAtIndex(1);
        // With the room selected, x clamps to 50 − 8.89 = 41.11. If the first frame's setup had
        // overridden the choice, the first map's 11.11 would result instead.
        EngineHost.Step(3);
        // The room's tiles end at x = 50.
        Assert.Equal(50f - 5f * 16f / 9f, follow.transform.position.x, 3);
    }

    [Fact]
    public void PlayerFacingScaleController_turns_a_right_facing_object_toward_the_player()
    {
        PlayerFacingScaleController facing = null;
        Transform player = null;
        Host.Boot(() =>
        {
            player = new GameObject("Player").transform;
            player.position = new Vector3(3f, 0f, 0f);
            facing = Host.Add<PlayerFacingScaleController>("Guard");
            // A scale of 2 shows that turning keeps the magnitude and changes only the sign.
            facing.transform.localScale = new Vector3(2f, 2f, 1f);
            Set(facing, "playerTransform", player);
        });
        EngineHost.Step();
        // Its default orientation faces right, so a player on the right keeps the scale as set.
        Assert.Equal(2f, facing.transform.localScale.x);
        player.position = new Vector3(-3f, 0f, 0f);
        EngineHost.Step();
        // The scale becomes −2 once the player is at x −3, to the left of the guard at the origin.
        Assert.Equal(-2f, facing.transform.localScale.x);
    }

    [Fact]
    public void Live2DAnimationLoopController_holds_the_state_time_between_its_loop_points()
    {
        Animator animator = null;
        Host.Boot(() =>
        {
            var go = new GameObject("Model");
            animator = go.AddComponent<Animator>();
            animator.runtimeAnimatorController = EngineHost.AnimatorController("Model", null, EngineHost.Clip("Idle", 6f));
            var loop = go.AddComponent<Live2DAnimationLoopController>();
            // The loop points are 1.5 s and 3 s inside the 6 s Idle clip.
            Set(loop, "loopSettings", new List<Live2DAnimationLoopController.AnimationLoopSettings>
                { new Live2DAnimationLoopController.AnimationLoopSettings { animationStateName = "Idle", loopStartTime = "00:01:500", loopEndTime = "00:03:000" } });
        });
        // At the 60 steps per second the BGM tests rely on, 300 steps are about 5 s, which would
        // carry an unlooped state well past 3 s.
        EngineHost.Step(300);
        var state = animator.GetCurrentAnimatorStateInfo(0);
        Assert.True(state.IsName("Idle"));
        // State time is normalizedTime × length. The 3.1 upper bound allows a frame past the loop
        // end before the jump back.
        Assert.InRange(state.normalizedTime * state.length, 1.5f, 3.1f);
    }

    [Fact]
    public void AllChildrenDestroyedTrigger_fires_its_events_once_for_no_children_at_start()
    {
        var fired = 0;
        Host.Boot(() =>
        {
            var ev = new UnityEngine.Events.UnityEvent();
            ev.AddListener(() => fired++);
            // Set returns its target, so both private fields are set in one chain.
            Set(Set(Host.Add<AllChildrenDestroyedTrigger>("Door"), "events", new[] { ev }), "triggerIfNoChildren", true);
        });
        // Thirty frames with no children give many chances to fire again, so a count of 1 proves
        // it fires once.
        EngineHost.Step(30);
        Assert.Equal(1, fired);
    }

    [Fact]
    public void AllChildrenDestroyedTrigger_not_once_fires_once_each_time_its_children_are_all_destroyed()
    {
        var fired = 0;
        AllChildrenDestroyedTrigger trigger = null;
        Host.Boot(() =>
        {
            var ev = new UnityEngine.Events.UnityEvent();
            ev.AddListener(() => fired++);
            // With triggerOnce off, ResetTrigger below can arm the trigger for another round.
            trigger = Set(Set(Host.Add<AllChildrenDestroyedTrigger>("Wave"), "events", new[] { ev }), "triggerOnce", false);
            new GameObject("Enemy").transform.SetParent(trigger.transform);
        });
        EngineHost.Step(10);
        // Destroy takes effect at the end of the frame, so only the later steps see the trigger
        // with no children.
        Object.Destroy(trigger.transform.GetChild(0).gameObject);
        EngineHost.Step(30);
        Assert.Equal(1, fired);
        // A new wave of children, after ResetTrigger, fires again once they are gone.
        new GameObject("Enemy 2").transform.SetParent(trigger.transform);
        trigger.ResetTrigger();
        EngineHost.Step(10);
        // Destroying the second wave's only child must bring the count to 2.
        Object.Destroy(trigger.transform.GetChild(0).gameObject);
        EngineHost.Step(30);
        Assert.Equal(2, fired);
    }

    [Fact]
    public void VFXScaler_scales_from_the_objects_own_scale_when_called_before_its_start()
    {
        VFXScaler scaler = null;
        Host.Boot(() =>
        {
            scaler = Host.Add<VFXScaler>("Burst");
            scaler.transform.localScale = new Vector3(2f, 2f, 1f);
            scaler.ScaleVFX(1.5f);
        });
        EngineHost.Step();
        // 2 × 1.5 = 3 in x and y and 1 × 1.5 = 1.5 in z, so the call made before Start used the
        // scale set just before it.
        Assert.Equal(new Vector3(3f, 3f, 1.5f), scaler.transform.localScale);
        scaler.ScaleVFX(0.5f);
        // 0.5 is applied to the base scale (2, 2, 1), giving (1, 1, 0.5); compounding on (3, 3,
        // 1.5) would have given (1.5, 1.5, 0.75).
        Assert.Equal(new Vector3(1f, 1f, 0.5f), scaler.transform.localScale);
    }
}
