using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
    [Fact]
    public void SplashGoesFullScreenAndLoadsStartAfterThreeSeconds() {
        Screen.fullScreen = false;
        SceneManager.LoadScene("splash");
        Engine.Run(2.9f);
        Assert.True(Screen.fullScreen);
        Assert.Equal((1080, 1920), (Screen.width, Screen.height));
        Assert.Equal("splash", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("start", SceneManager.GetActiveScene().name);
    }
}
