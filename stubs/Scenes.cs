// A stand-in for the scene assets: builds each scene's objects and the links the editor would set.
using UnityEngine;

static class Scenes {
    static GameObject Make(string name, float z = 0, string tag = "Untagged", bool active = true) {
        GameObject o = new GameObject(name) { tag = tag, activeSelf = active };
        o.transform.position = new Vector3(0, 0, z);
        return o;
    }

    static GameObject Label(string name, float z) {
        GameObject o = Make(name, z);
        o.AddComponent<Rigidbody>().isKinematic = true;
        return o;
    }

    public static void Build(string scene) {
        GameObject camera = Make("Main Camera", 0, "MainCamera");
        camera.transform.position = new Vector3(0, 29, 0);
        camera.AddComponent<Camera>().orthographicSize = 16;
        Make("Stadium", 0, "Stadium");
        if (scene == "splash") {
            camera.AddComponent<CmSript>();
            camera.AddComponent<loadMain>();
        } else if (scene == "start") {
            textScript menu = Make("menu").AddComponent<textScript>();
            menu.start = Label("Start", 7);
            menu.options = Label("Options", 3);
            menu.quit = Label("Quit", -1);
        } else if (scene == "option") {
            GameObject points = Make("points");
            points.AddComponent<TMPro.TMP_Text>();
            points.AddComponent<totalPoints>().slid = Make("slider").AddComponent<UnityEngine.UI.Slider>();
            Make("back").AddComponent<stopTime>();
        } else if (scene == "Mid") {
            Make("mid").AddComponent<startMatch>().start = Label("Play", -1);
        } else if (scene == "Main") {
            GameObject paddle = Make("paddle", -6), puck = Make("puck", 0, "Puck");
            paddle.AddComponent<Rigidbody>();
            paddle.AddComponent<movement>();
            puck.AddComponent<Rigidbody>();
            puck.AddComponent<Collider>();
            foreach (float x in new[] { -8.5f, 8.5f }) {
                GameObject rim = Make("rim", 0, "Stadium");
                rim.transform.position = new Vector3(x, 0, 0);
                rim.AddComponent<BoxCollider>().size = new Vector3(1, 2, 30);
            }
            stadiumScript probe = Make("probe").AddComponent<stadiumScript>();
            probe.puck = puck.transform;
            probe.particleEffect = Make("sparks", 0, "Untagged", false);
            GameObject botWins = Make("botWins", 0, "Untagged", false), topWins = Make("topWins", 0, "Untagged", false);
            foreach (var (name, tag, score) in new[] { ("botGoal", "bot", "topScore"), ("topGoal", "top", "botScore") }) {
                ScoreUpdater goal = Make(name, 0, tag).AddComponent<ScoreUpdater>();
                goal.scoreText = Make(score).AddComponent<TMPro.TMP_Text>();
                goal.scoreText.text = "0";
                goal.botText = botWins;
                goal.topText = topWins;
            }
            outside bounds = Make("bounds").AddComponent<outside>();
            bounds.botPoint = Make("botPoint", -4).transform;
            bounds.topPoint = Make("topPoint", 4).transform;
            Make("pause").AddComponent<stopTime>().pauseMenu = Make("pauseMenu", 0, "Untagged", false);
        }
    }
}
