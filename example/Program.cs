/*
 * Plays one session on the stub engine, from the splash through the menus into a won match, and
 * prints what each step leaves: the active scene, the screen state, the points label, the paddle
 * and sparks positions and the score. Hold and Tap turn world x and z into a fake touch that lasts
 * whole frames. Touched fakes the stadium contact, which the tests show the menus need before they
 * take taps. Step runs whole fixed frames, so every wait rounds to a multiple of
 * Time.fixedDeltaTime.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Application.quitting += () => Console.WriteLine("the game quits");
SceneManager.LoadScene("splash");
// 0.1 s is five frames of 0.02 s. The tests expect the start scene only after about three seconds.
Step("splash", 0.1f);
Console.WriteLine($"full screen: {Screen.fullScreen}, {Screen.width}x{Screen.height}");
Step("after 3 s", 3);

Touched("menu");
Tap(3, 2.1f, "tap on Options");
GameObject.Find("slider").GetComponent<UnityEngine.UI.Slider>().value = 0.3f;
Step("slider at 0.3", Time.fixedDeltaTime);
Console.WriteLine($"points to win: {GameObject.Find("points").GetComponent<TMPro.TMP_Text>().text}");
GameObject.Find("back").GetComponent<stopTime>().quit();
Step("back", Time.fixedDeltaTime);

Touched("menu");
Tap(7, 2.1f, "tap on Start");
Touched("mid");
Tap(-1, 2.1f, "tap on Play");

Hold(2, -1, 0.1f);
Step("touch steers the paddle", 0);
Console.WriteLine($"paddle at {Show(GameObject.Find("paddle").transform.position)}");

GameObject puck = GameObject.Find("puck");
// The right rim's box spans x 8 to 9, so at 7.95 the puck sits just beside its face.
puck.transform.position = new Vector3(7.95f, 0, 0);
Step("puck beside the right rim", Time.fixedDeltaTime);
Console.WriteLine($"sparks at {Show(GameObject.Find("sparks").transform.position)}");
puck.transform.position = new Vector3(0, 0, 7);
GameObject.Find("bounds").SendMessage("OnTriggerExit", puck.GetComponent<Collider>());
Console.WriteLine($"puck left the table, reset to {Show(puck.transform.position)}");

stopTime pause = GameObject.Find("pause").GetComponent<stopTime>();
pause.pause();
Step($"pause (time scale {Time.timeScale}, menu shown: {pause.pauseMenu.activeSelf})", Time.fixedDeltaTime);
pause.resume();
Step($"resume (time scale {Time.timeScale}, menu shown: {pause.pauseMenu.activeSelf})", Time.fixedDeltaTime);

// The points come from the slider, expected as 3 here, so the last pass of this loop scores the
// winning goal.
for (int goal = 0; goal < totalPoints.val; goal++) {
    GameObject.Find("botGoal").SendMessage("OnTriggerEnter", puck.GetComponent<Collider>());
    Console.WriteLine($"goal: top {GameObject.Find("topScore").GetComponent<TMPro.TMP_Text>().text}");
}
// Find skips inactive objects, so true means the win label was switched on.
Console.WriteLine($"topWins shown: {GameObject.Find("topWins") != null}");
Step("2 s after the win", 2.1f);

void Step(string what, float seconds) {
    Engine.Run(seconds);
    Console.WriteLine($"{what} -> scene {SceneManager.GetActiveScene().name}");
}

void Touched(string name) {
    GameObject.Find(name).SendMessage("OnCollisionStay", new Collision { transform = GameObject.Find("Stadium").transform });
}

void Hold(float x, float z, float seconds) {
    // The stub camera has orthographic size 16 on a 1920-pixel-high screen, so one world unit is
    // 60 pixels and pixel (540, 960) is world (0, 0). For example, x 2 and z -1 give pixel (660,
    // 900).
    Input.touches = new[] { new Touch { position = new Vector2(540 + x * 60, 960 + z * 60) } };
    Engine.Run(seconds);
    Input.touches = new Touch[0];
}

void Tap(float z, float wait, string what) {
    Hold(0, z, Time.fixedDeltaTime);
    Step(what, wait);
}

string Show(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";
