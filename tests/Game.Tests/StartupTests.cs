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
            installedBeforeScene = Object.FindObjectOfType<RuntimeResetManager>() != null;
            Host.Add<ManagerRegistry>("Registry");
        });
        Assert.True(installedBeforeScene);
        var installed = Object.FindObjectsOfType<RuntimeResetManager>();
        Assert.Single(installed);
        Assert.Equal("DontDestroyOnLoad", installed[0].gameObject.scene.name);

        SceneManager.LoadScene("Next");
        EngineHost.Step();
        Assert.Equal("Next", SceneManager.GetActiveScene().name);
        Assert.NotNull(Object.FindObjectOfType<RuntimeResetManager>());

        EngineHost.Reset();
        Assert.Contains("=== Manager Reset Summary ===", Host.Log);
    }
}
