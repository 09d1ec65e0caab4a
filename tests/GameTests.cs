/*
 * Checks the game scripts end to end on the stub engine. Each test loads a scene, drives it with
 * whole fixed frames through Engine.Run, with fake touches and hand-sent collision and trigger
 * messages. It then asserts on the active scene, the time scale, label texts, visibility and
 * velocities. Timed changes are bracketed by one run just short of the delay and one just past it.
 * Time, Screen, Input, the engine lists and totalPoints.val are static and outlive each test,
 * which is why the tests run one at a time and the constructor resets the time scale.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    public GameTests() {
        // A test that stops midway can leave the time scale at 0 or 0.5. At 0 the stub clock
        // stands still and no Invoke comes due.
        Time.timeScale = 1;
    }

    [Fact]
    public void SplashGoesFullScreenAndLoadsStartAfterThreeSeconds() {
        Screen.fullScreen = false;
        SceneManager.LoadScene("splash");
        // 2.9 s is 145 frames of 0.02 s, and the extra 0.2 s carries the clock past 3 s.
        Engine.Run(2.9f);
        Assert.True(Screen.fullScreen);
        Assert.Equal((1080, 1920), (Screen.width, Screen.height));
        Assert.Equal("splash", Scene());
        Engine.Run(0.2f);
        Assert.Equal("start", Scene());
    }

    [Fact]
    public void PauseShowsMenuAndFreezesTimeResumeRunsItQuitLoadsStart() {
        totalPoints.val = 1;
        SceneManager.LoadScene("Main");
        stopTime pause = GameObject.Find("pause").GetComponent<stopTime>();
        // With one point to win, this single goal is the winning one. Engine.Run adds step times
        // scale to Time.time, so 2.5 s at scale 0 leaves the clock where it was and the scene
        // stays Main until resume.
        GameObject.Find("botGoal").SendMessage("OnTriggerEnter", GameObject.Find("puck").GetComponent<Collider>());
        pause.pause();
        Engine.Run(2.5f);
        Assert.True(pause.pauseMenu.activeSelf);
        Assert.Equal(("Main", 0f), (Scene(), Time.timeScale));
        pause.resume();
        Assert.False(pause.pauseMenu.activeSelf);
        Engine.Run(2.1f);
        Assert.Equal("start", Scene());
        SceneManager.LoadScene("Main");
        pause = GameObject.Find("pause").GetComponent<stopTime>();
        pause.pause();
        pause.quit();
        Assert.Equal(("start", 1f), (Scene(), Time.timeScale));
    }

    [Fact]
    public void StartMenuTakesTapsInItsBandsOnlyAfterTheStadiumContact() {
        int quits = 0;
        Application.quitting += () => quits++;
        SceneManager.LoadScene("start");
        Rigidbody options = GameObject.Find("Options").GetComponent<Rigidbody>();
        // Before the stadium contact, this tap on Options must do nothing. After the contact, z 1
        // falls between the Quit and Options labels, so only the later tap at z 3 frees Options.
        Tap((0, 3));
        Touched("menu");
        Tap((0, 1));
        Assert.True(options.isKinematic);
        Tap((0, 3));
        Assert.False(options.isKinematic);
        Assert.True(options.velocity.y > 0);
        // 1.9 s and 0.2 s bracket a two-second delay before the option scene loads.
        Engine.Run(1.9f);
        Assert.Equal(("start", 0), (Scene(), quits));
        Engine.Run(0.2f);
        Assert.Equal("option", Scene());
        SceneManager.LoadScene("start");
        Touched("menu");
        Tap((0, 7));
        Engine.Run(2.1f);
        Assert.Equal("Mid", Scene());
        SceneManager.LoadScene("start");
        Touched("menu");
        // Quit comes due between 0.9 s and 1.1 s. It is seen through the counter because the stub
        // Application.Quit only raises quitting.
        Tap((0, -1));
        Engine.Run(0.9f);
        Assert.Equal(0, quits);
        Engine.Run(0.2f);
        Assert.Equal(1, quits);
    }

    [Fact]
    public void PlayTapAfterTheStadiumContactLoadsMainTwoSecondsLater() {
        SceneManager.LoadScene("Mid");
        Touched("mid");
        // z 1 misses Play, which lies at z -1, so nothing loads even 2.1 s later.
        Tap((0, 1));
        Engine.Run(2.1f);
        Assert.Equal("Mid", Scene());
        Tap((0, -1));
        Engine.Run(1.9f);
        Assert.Equal("Mid", Scene());
        Engine.Run(0.2f);
        Assert.Equal("Main", Scene());
    }

    [Fact]
    public void SliderTimesTenShowsAsPointsAndStaysAfterTheScene() {
        // A slider value of 0.5 is expected to show as 5. totalPoints.val is static, so it
        // outlives the option scene.
        SetPoints(0.5f);
        Assert.Equal("5", GameObject.Find("points").GetComponent<TMP_Text>().text);
        SceneManager.LoadScene("start");
        Assert.Equal(5f, totalPoints.val);
    }

    [Fact]
    public void PaddleMovesAtFiftyTowardTheLowestTouchInItsBand() {
        SceneManager.LoadScene("Main");
        Rigidbody paddle = GameObject.Find("paddle").GetComponent<Rigidbody>();
        // The paddle starts at (0, 0, -6). The touch at (3, -2) is an offset of (3, 0, 4) with
        // length 5, so a speed of 50 gives a velocity of (30, 0, 40).
        Tap((3, -2));
        Assert.Equal((30f, 0f, 40f), Round(paddle.velocity));
        // z 4 is expected to lie outside the paddle's band, so the paddle stops.
        Tap((0, 4));
        Assert.Equal((0f, 0f, 0f), Round(paddle.velocity));
        Vector3 p = paddle.transform.position;
        // Of two touches, the one with the lower z is followed. Its offset from the paddle, (-4,
        // 0, 3), scaled to length 50 is (-40, 0, 30).
        Tap((0, 4), (p.x - 4, p.z + 3));
        Assert.Equal((-40f, 0f, 30f), Round(paddle.velocity));
    }

    [Fact]
    public void PuckBesideTheRimMakesSparksAboveTheHitPoint() {
        SceneManager.LoadScene("Main");
        // The sparks object starts inactive and Find skips inactive objects, so null means no
        // sparks while the puck is at the center.
        Engine.Run(Time.fixedDeltaTime);
        Assert.Null(GameObject.Find("sparks"));
        // The right rim spans x 8 to 9, so the hit lands on its face at x 8. The sparks are
        // expected 1.2 above that point, turned -90 about x.
        GameObject.Find("puck").transform.position = new Vector3(7.95f, 0, 0);
        Engine.Run(Time.fixedDeltaTime);
        Transform sparks = GameObject.Find("sparks").transform;
        Assert.Equal((8f, 1.2f, 0f), Round(sparks.position));
        Assert.Equal((-90f, 0f, 0f), Round(sparks.rotation.eulerAngles));
    }

    [Fact]
    public void PuckLeavingAboveSixGoesToTopPointElseToBotPointAtRest() {
        SceneManager.LoadScene("Main");
        GameObject puck = GameObject.Find("puck");
        // A puck leaving at z 6.5 goes to topPoint at z 4, while exactly 6 goes to botPoint at z
        // -4. Rotation and velocity are cleared each time.
        foreach (var (z, reset) in new[] { (6.5f, 4f), (6f, -4f) }) {
            puck.transform.position = new Vector3(1, 0, z);
            puck.transform.rotation = Quaternion.Euler(0, 30, 0);
            puck.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 5);
            GameObject.Find("bounds").SendMessage("OnTriggerExit", puck.GetComponent<Collider>());
            Assert.Equal((0f, 0f, reset), Round(puck.transform.position));
            Assert.Equal((0f, 0f, 0f), Round(puck.transform.rotation.eulerAngles));
            Assert.Equal((0f, 0f, 0f), Round(puck.GetComponent<Rigidbody>().velocity));
        }
    }

    [Fact]
    public void PuckGoalsCountAndTheGoalThatReachesThePointsWins() {
        // A slider value of 0.2 means two points to win.
        SetPoints(0.2f);
        SceneManager.LoadScene("Main");
        GameObject goal = GameObject.Find("botGoal"), topWins = goal.GetComponent<ScoreUpdater>().topText;
        TMP_Text score = GameObject.Find("topScore").GetComponent<TMP_Text>();
        // An untagged object that is not the puck must score nothing.
        goal.SendMessage("OnTriggerEnter", new GameObject("ball").AddComponent<Collider>());
        Assert.Equal("0", score.text);
        goal.SendMessage("OnTriggerEnter", GameObject.Find("puck").GetComponent<Collider>());
        Assert.Equal(("1", false), (score.text, topWins.activeSelf));
        goal.SendMessage("OnTriggerEnter", GameObject.Find("puck").GetComponent<Collider>());
        Assert.Equal(("2", true), (score.text, topWins.activeSelf));
        Engine.Run(1.9f);
        Assert.Equal("Main", Scene());
        // After 1.9 s, a further 0.3 s at scale 0.5 is 15 frames that add 0.01 s each, 0.15 s in
        // all. The clock reaches 2.05 s and passes the two-second delay, and the start scene is
        // expected with the scale back at 1.
        Time.timeScale = 0.5f;
        Engine.Run(0.3f);
        Assert.Equal(("start", 1f), (Scene(), Time.timeScale));
    }

    static string Scene() => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Two decimals absorb the float drift from normalizing and integrating.
    /// </summary>
    static (float, float, float) Round(Vector3 v) => (MathF.Round(v.x, 2), MathF.Round(v.y, 2), MathF.Round(v.z, 2));

    static void SetPoints(float slider) {
        SceneManager.LoadScene("option");
        GameObject.Find("slider").GetComponent<Slider>().value = slider;
        // One frame lets the points script read the slider value.
        Engine.Run(Time.fixedDeltaTime);
    }

    static void Touched(string name) {
        GameObject.Find(name).SendMessage("OnCollisionStay", new Collision { transform = GameObject.Find("Stadium").transform });
    }

    /// <summary>
    /// Each pair is a world (x, z): one world unit is 60 pixels, and pixel (540, 960) is the world
    /// origin. The touches last exactly one frame and are then cleared, so later runs see no touch.
    /// </summary>
    static void Tap(params (float x, float z)[] world) {
        Input.touches = world.Select(p => new Touch { position = new Vector2(540 + p.x * 60, 960 + p.z * 60) }).ToArray();
        Engine.Run(Time.fixedDeltaTime);
        Input.touches = new Touch[0];
    }
}
