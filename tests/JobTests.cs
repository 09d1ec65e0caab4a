using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
    public JobTests() {
        Time.timeScale = 1;
    }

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

    [Fact]
    public void PauseShowsMenuAndFreezesTimeResumeRunsItQuitLoadsStart() {
        totalPoints.val = 1;
        SceneManager.LoadScene("Main");
        stopTime pause = GameObject.Find("pause").GetComponent<stopTime>();
        GameObject.Find("botGoal").SendMessage("OnTriggerEnter", GameObject.Find("puck").GetComponent<Collider>());
        pause.pause();
        Engine.Run(2.5f);
        Assert.True(pause.pauseMenu.activeSelf);
        Assert.Equal(("Main", 0f), (SceneManager.GetActiveScene().name, Time.timeScale));
        pause.resume();
        Assert.False(pause.pauseMenu.activeSelf);
        Engine.Run(2.1f);
        Assert.Equal("start", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("Main");
        pause = GameObject.Find("pause").GetComponent<stopTime>();
        pause.pause();
        pause.quit();
        Assert.Equal(("start", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
    }
}
