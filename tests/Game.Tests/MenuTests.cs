// The title screen and menus: the menus' buttons, toggles and focus, through the game's own classes.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Host;

public class MenuTests
{
    /// <summary>
    /// The selection and focus checks read EventSystem.current, which stays null until an
    /// EventSystem exists, so each test adds one before any button or toggle.
    /// </summary>
    static EventSystem AddEventSystem() => Host.Add<EventSystem>("EventSystem");


    /// <summary>
    /// The new object is parented under parent, so it goes inactive and active again whenever the
    /// parent does; the MenuDefaultState test needs the toggles to be hidden and shown together
    /// with the menu.
    /// </summary>
    static T AddChild<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Both buttons carry a TransitionButtonGuard, so a click on Start must also lock Options. Time
    /// is then frozen: the lock still outlasts 30 steps and ends by step 65 with timeScale at 0, so
    /// the downtime is not measured in scaled time.
    /// </summary>
    [Fact]
    public void A_guarded_transition_button_runs_once_and_locks_every_guarded_button_until_its_downtime_passes_even_when_paused()
    {
        Button start = null, options = null;
        int starts = 0;
        Host.Boot(() =>
        {
            AddEventSystem();
            start = Host.Add<Button>("Start");
            start.gameObject.AddComponent<TransitionButtonGuard>();
            start.onClick.AddListener(() => starts++);
            options = Host.Add<Button>("Options");
            options.gameObject.AddComponent<TransitionButtonGuard>();
        });
        // One step runs the first frame, so the components have started before any click.
        EngineHost.Step();

        Click(start);
        Time.timeScale = 0f;
        // This click arrives while Start is locked, and starts stays at 1, so the guard stops the
        // listener itself and does not just grey out the button.
        Click(start);
        Assert.Equal(1, starts);
        Assert.False(start.interactable);
        Assert.False(options.interactable);

        EngineHost.Step(30);
        Assert.False(options.interactable);
        EngineHost.Step(35);
        Assert.True(start.interactable);
        Assert.True(options.interactable);
        // After the downtime the same button works again, so the lock can be taken more than once.
        Click(start);
        Assert.Equal(2, starts);
    }

    /// <summary>
    /// Sound is on when the scene is built and Music is clicked on afterwards. The checks follow
    /// SetActive directly with no step in between, so the default must come back on while the menu
    /// is being activated.
    /// </summary>
    [Fact]
    public void MenuDefaultState_restores_the_default_toggle_of_a_group_when_the_menu_opens_again()
    {
        GameObject menu = null;
        Toggle sound = null, music = null;
        Host.Boot(() =>
        {
            AddEventSystem();
            menu = new GameObject("Menu");
            var state = menu.AddComponent<MenuDefaultState>();
            var group = menu.AddComponent<ToggleGroup>();
            sound = AddChild<Toggle>(menu, "Sound");
            music = AddChild<Toggle>(menu, "Music");
            sound.isOn = true;
            sound.group = music.group = group;
            state.toggles = new[] { sound, music };
        });
        EngineHost.Step();

        Click(music);
        Assert.True(music.isOn);
        Assert.False(sound.isOn);

        menu.SetActive(false);
        menu.SetActive(true);
        Assert.True(sound.isOn);
        Assert.False(music.isOn);
    }

    /// <summary>
    /// allowSwitchOff is left at its default of false, so a second click on Hard keeps it on, and
    /// its onValueChanged fires once for two clicks.
    /// </summary>
    [Fact]
    public void In_a_group_without_switch_off_a_click_on_the_toggle_that_is_on_changes_nothing_and_StickyRadioGroup_keeps_focus_on_it()
    {
        Toggle easy = null, hard = null;
        int changes = 0;
        Host.Boot(() =>
        {
            AddEventSystem();
            var panel = new GameObject("Difficulty");
            var group = panel.AddComponent<ToggleGroup>();
            easy = AddChild<Toggle>(panel, "Easy");
            hard = AddChild<Toggle>(panel, "Hard");
            easy.group = hard.group = group;
            panel.AddComponent<StickyRadioGroup>().toggles = new System.Collections.Generic.List<Toggle> { easy, hard };
            hard.onValueChanged.AddListener(_ => changes++);
        });
        EngineHost.Step();
        // Easy is never switched on by hand, so the first step must switch a toggle on, and it is
        // Easy, the first one in the group.
        Assert.True(easy.isOn);

        Click(hard);
        Click(hard);
        Assert.True(hard.isOn);
        Assert.False(easy.isOn);
        Assert.Equal(1, changes);

        // Clearing the selection drops focus, and a single step is enough for StickyRadioGroup to
        // put it back on the toggle that is on.
        EventSystem.current.SetSelectedGameObject(null);
        EngineHost.Step();
        Assert.Same(hard.gameObject, EventSystem.current.currentSelectedGameObject);
    }

    /// <summary>
    /// Each select in the expected log comes after the previous button's deselect, and a Quit that
    /// stops being interactable raises its own deselect and clears the selection, with no step
    /// needed.
    /// </summary>
    [Fact]
    public void AdvancedButton_raises_its_select_events_as_focus_moves_and_loses_focus_when_it_stops_being_interactable()
    {
        AdvancedButton play = null, quit = null;
        var log = new System.Collections.Generic.List<string>();
        Host.Boot(() =>
        {
            AddEventSystem();
            play = Host.Add<AdvancedButton>("Play");
            quit = Host.Add<AdvancedButton>("Quit");
            foreach (var b in new[] { play, quit })
            {
                var name = b.name;
                b.onSelected.AddListener(() => log.Add("+" + name));
                b.onDeselected.AddListener(() => log.Add("-" + name));
            }
        });
        EngineHost.Step();

        EventSystem.current.SetSelectedGameObject(play.gameObject);
        quit.Select();
        quit.interactable = false;
        Assert.Equal(new[] { "+Play", "-Play", "+Quit", "-Quit" }, log);
        Assert.Null(EventSystem.current.currentSelectedGameObject);
    }

    /// <summary>
    /// Deselect switches between selecting itself and clearing the selection, so the same press and
    /// click are sent twice.
    /// </summary>
    [Fact]
    public void A_click_on_a_Deselect_item_selects_it_and_a_second_click_clears_the_selection()
    {
        Deselect item = null;
        Host.Boot(() =>
        {
            AddEventSystem();
            item = Host.Add<Deselect>("Item");
        });
        EngineHost.Step();

        // The pointer input module sends the press before the click.
        item.OnPointerDown(new PointerEventData(EventSystem.current));
        Click(item);
        Assert.Same(item.gameObject, EventSystem.current.currentSelectedGameObject);
        // The press is sent again before the second click, in the order the input module uses.
        item.OnPointerDown(new PointerEventData(EventSystem.current));
        Click(item);
        Assert.Null(EventSystem.current.currentSelectedGameObject);
    }
}
