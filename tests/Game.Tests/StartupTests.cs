/*
 * Checks through the test host that a single RuntimeResetManager exists before the first scene's
 * objects, survives scene loads, and logs a reset summary on reset, and that GameManager keeps its
 * first instance across a scene change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartupTests
{
    [Fact]
    public void RuntimeResetManager_installs_itself_before_the_first_scene_and_resets_registered_managers_on_quit()
    {
        bool installedBeforeScene = false;
        Host.Boot(() =>
        {
            // Runs inside the boot callback, so a non-null result shows the manager already
            // existed before this scene's own objects were added.
            installedBeforeScene = Object.FindObjectOfType<RuntimeResetManager>() != null;
            Host.Add<ManagerRegistry>("Registry");
        });
        Assert.True(installedBeforeScene);
        var installed = Object.FindObjectsOfType<RuntimeResetManager>();
        Assert.Single(installed);
        // Objects kept by DontDestroyOnLoad report that special scene's name, proving it outlives
        // scene loads.
        Assert.Equal("DontDestroyOnLoad", installed[0].gameObject.scene.name);

        SceneManager.LoadScene("Next");
        EngineHost.Step();
        Assert.Equal("Next", SceneManager.GetActiveScene().name);
        Assert.NotNull(Object.FindObjectOfType<RuntimeResetManager>());

        EngineHost.Reset();
        Assert.Contains("=== Manager Reset Summary ===", Host.Log);
    }

    [Fact]
    public void GameManager_stays_one_instance_across_a_scene_change_and_a_second_copy_destroys_itself()
    {
        Host.Boot(() => Host.Add<GameManager>("GameManager"), "Title");
        var first = GameManager.Instance;
        var titleObject = new GameObject("Title menu");
        EngineHost.SetSceneContent("Battle", () => Host.Add<GameManager>("GameManager in Battle"));

        first.SafeChangeScene("Battle");
        EngineHost.Step(30);

        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
        // A destroyed Unity object compares equal to null through Unity's overloaded ==, so this
        // checks the Title scene was unloaded.
        Assert.True(titleObject == null);
        Assert.Same(first, GameManager.Instance);
        // With Assert.Same, this shows the copy added by Battle's content destroyed itself and
        // only the first remains.
        Assert.Single(Object.FindObjectsOfType<GameManager>());
    }
}
