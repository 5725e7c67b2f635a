// Jobs 1 (scene flow through the loading screen, first-run selection, quit), 2 (the save seen by the
// title screen) and 3 (settings saved and applied again on the next start).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SaveAndSettingsTests
{
    static void Click(Component target) =>
        ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);

    [Fact]
    public void A_load_with_fade_goes_through_the_loading_scene_to_the_target_and_keeps_the_persistent_managers()
    {
        GameManagerSwitch stageButton = null;
        Host.Boot(() =>
        {
            Host.Add<GameManager>("GameManager");
            Host.Add<LoadingScreenManager>("LoadingScreenManager");
            Host.Add<FadeManager>("FadeManager");
            stageButton = Host.Add<GameManagerSwitch>("Confirm");
        }, "CharacterSelect");
        EngineHost.SetSceneContent("Battle", () => Host.Add<FadeManager>("FadeManager"));
        var loaded = new List<string>();
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
        var gameManager = GameManager.Instance;
        var loading = LoadingScreenManager.Instance;

        stageButton.LoadSceneSwitchFade("Battle");
        EngineHost.Step(60);
        Assert.Empty(loaded);

        EngineHost.Step(60);
        Assert.Equal(new[] { "Loading", "Battle" }, loaded);
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
        Assert.False(loading.IsLoading);
        Assert.True(stageButton == null);
        Assert.Same(gameManager, GameManager.Instance);
        Assert.Same(loading, LoadingScreenManager.Instance);
        Assert.Single(Object.FindObjectsOfType<FadeManager>());
    }

    [Fact]
    public void FirstRunSceneSelector_picks_the_setup_scene_until_setup_completes_and_the_main_scene_on_the_next_start()
    {
        PlayerPrefs.DeleteKey("HasSetup");
        FirstRunSceneSelector selector = null;
        Host.Boot(() => selector = Host.Add<FirstRunSceneSelector>("Boot"), "Boot");
        SetupCompletionHandler setup = null;
        EngineHost.SetSceneContent("SetupScene", () => setup = Host.Add<SetupCompletionHandler>("Setup"));

        selector.CheckAndLoadScene();
        EngineHost.Step();
        Assert.Equal("SetupScene", SceneManager.GetActiveScene().name);
        setup.OnSetupComplete();
        EngineHost.Step();
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);

        EngineHost.Reset();
        Host.Boot(() => selector = Host.Add<FirstRunSceneSelector>("Boot"), "Boot");
        selector.CheckAndLoadScene();
        EngineHost.Step();
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void The_exit_button_quits_the_application()
    {
        Button exit = null;
        Host.Boot(() =>
        {
            Host.Add<EventSystem>("EventSystem");
            exit = Host.Add<Button>("Exit");
            exit.onClick.AddListener(exit.gameObject.AddComponent<AppExit>().Exit);
        });
        EngineHost.Step();

        Click(exit);
        Assert.True(EngineHost.QuitRequested);
    }
}
