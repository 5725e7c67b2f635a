/*
 * Runs input-driven components in a booted scene and checks how they respond to simulated input.
 * Rewired buttons, axes and joysticks, raw keys and mouse axes are set through InputHost, and
 * EngineHost.Step then advances frames so each component sees the change on a later update. Each
 * test checks the log, the spawned objects or component properties after those steps. The Rewired
 * tests need the Input Manager and its player in place before the components that read them start.
 */
using System.Linq;
using Rewired;
using Rewired.Integration.UnityUI;
using UnityEngine;
using Xunit;
using static Host;

public class InputTests
{
    // A scene with the Rewired Input Manager (and its one player) before the objects that read it.
    static void BootWithRewired(System.Action scene) => Host.Boot(() =>
    {
        Host.Add<InputManager>("Rewired Input Manager");
        InputHost.DefineRewiredPlayers("Player0");
        // The scene callback runs after both are in place, inside the same Boot, so the components
        // it adds start with Rewired already set up.
        scene();
    });

    [Fact]
    public void RewiredInputMonitor_logs_a_held_button_once_when_pressed_and_once_when_released()
    {
        // An updateInterval of 0 leaves no gap between checks, so the five-frame holds below are
        // long enough to be seen.
        BootWithRewired(() => Set(Host.Add<RewiredInputMonitor>("Monitor"), "updateInterval", 0f));
        // One step before pressing gives the monitor a frame with the button up, so the press is a
        // change it can report.
        EngineHost.Step();
        InputHost.SetRewiredButton("Submit", true);
        EngineHost.Step(5);
        InputHost.SetRewiredButton("Submit", false);
        EngineHost.Step(5);

        // Single proves that five held frames give one pressed line and five released frames give
        // one released line, not one line per frame.
        Assert.Single(Host.Log, "[RewiredInputMonitor] [BUTTON PRESSED] Submit");
        Assert.Single(Host.Log, "[RewiredInputMonitor] [BUTTON RELEASED] Submit");
    }

    [Fact]
    public void Effects4_PlayEffect_spawns_its_effects_once_per_press_of_space()
    {
        Host.Boot(() =>
        {
            var effect = EngineHost.MarkPrefab(new GameObject("Spark"));
            var player = Host.Add<Effects4_PlayEffect>("Effects");
            Set(player, "m_Effects", new[] { effect });
            Set(player, "m_SpawnLocations", new[] { new Vector3(2, 3, 0) });
        });
        // Space is held for three frames but must spawn only once; a one-frame release and a
        // second press give the second spawn, two clones in all.
        InputHost.SetKey(KeyCode.Space, true);
        EngineHost.Step(3);
        InputHost.SetKey(KeyCode.Space, false);
        EngineHost.Step();
        InputHost.SetKey(KeyCode.Space, true);
        EngineHost.Step();

        // Instantiate names copies of the Spark prefab "Spark(Clone)", which tells the spawns
        // apart from the prefab itself.
        var spawned = Object.FindObjectsOfType<GameObject>().Where(g => g.name == "Spark(Clone)").ToArray();
        Assert.Equal(2, spawned.Length);
        Assert.All(spawned, g => Assert.Equal(new Vector3(2, 3, 0), g.transform.position));
    }

    [Fact]
    public void RewiredInputManagerFinder_assigns_the_input_manager_once_Rewired_is_ready()
    {
        RewiredStandaloneInputModule module = null;
        RewiredInputManagerFinder finder = null;
        Host.Boot(() =>
        {
            module = Host.Add<RewiredStandaloneInputModule>("EventSystem");
            finder = Host.Add<RewiredInputManagerFinder>("Finder");
        });
        // With no Input Manager in the scene, 60 frames pass without a find and the finder is
        // still searching.
        EngineHost.Step(60);
        Assert.False(finder.HasFoundInputManager);
        Assert.True(finder.IsSearching);

        // The manager is added after boot to check that the search finds one that appears later;
        // once found, the module must hold that same instance.
        var manager = Host.Add<InputManager>("Rewired Input Manager");
        EngineHost.Step(60);

        Assert.True(finder.HasFoundInputManager);
        Assert.False(finder.IsSearching);
        Assert.Same(manager, module.RewiredInputManager);
    }

    [Fact]
    public void CursorSwitcher_keeps_a_levels_forced_hide_when_the_player_goes_from_gamepad_to_mouse_until_the_level_releases_it()
    {
        CursorSwitcher switcher = null;
        BootWithRewired(() => switcher = Host.Add<CursorSwitcher>("Cursor"));
        var pad = InputHost.ConnectJoystick("Pad", 20, 4);
        EngineHost.Step(30);
        // The Rewired action and the raw joystick axis are both moved for one frame, so the
        // switcher sees gamepad activity by either route before both return to rest.
        InputHost.SetRewiredAxis("MovementHorizontal", 1f);
        InputHost.SetJoystickAxis(pad, 0, 1f);
        EngineHost.Step();
        InputHost.SetRewiredAxis("MovementHorizontal", 0f);
        InputHost.SetJoystickAxis(pad, 0, 0f);
        Assert.True(switcher.IsUsingGamepad);

        // The cursor is forced hidden while the gamepad is in use, and the mouse is then moved, to
        // check that switching to mouse input does not override the forced hide.
        switcher.SetCursorVisibility(false);
        InputHost.SetAxis("Mouse X", 1f);
        EngineHost.Step();
        InputHost.SetAxis("Mouse X", 0f);
        EngineHost.Step(30);

        Assert.True(switcher.IsUsingMouse);
        Assert.True(switcher.IsForceVisibilityActive);
        Assert.False(Cursor.visible);

        // The cursor shows only after the force is released, and it does so within one frame.
        switcher.ReleaseCursorVisibility();
        EngineHost.Step();
        Assert.True(Cursor.visible);
    }
}
