// A plain stand-in for the Unity engine: only what the scripts use, plus a small frame loop (Engine.Run).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3 normalized => this * (1 / MathF.Max(MathF.Sqrt(x * x + y * y + z * z), 1e-9f));
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator -(Vector3 a) => a * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    }

    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public class Object {
        /// <summary>
        /// Copies only the name, tag, position and rotation, with no components. Unity's
        /// Instantiate clones the whole object with its components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class ScriptableObject : Object { }
    public class Texture2D : Object { }

    public class GameObject : Object {
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        /// <summary>
        /// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string value) => tag == value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        /// <summary>
        /// A message that no component handles is dropped silently here. Unity's default
        /// SendMessage logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value) {
            foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
        }
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation;
        /// <summary>
        /// These are fixed world axes that ignore rotation. In Unity, right, up and forward turn
        /// with the transform.
        /// </summary>
        public Vector3 right => new Vector3(1, 0, 0);
        public Vector3 up => new Vector3(0, 1, 0);
        public Vector3 forward => new Vector3(0, 0, 1);
    }

    public class MonoBehaviour : Component {
        public void Invoke(string methodName, float time) {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public bool isKinematic;
        /// <summary>
        /// Treats the mass as 1, while Unity divides the force by the body's mass.
        /// </summary>
        public void AddForce(Vector3 force) {
            if (!isKinematic) velocity = velocity + force * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { public Vector3 size; }

    public class Collision { public Transform transform; }
    public struct RaycastHit {
        public Transform transform;
        public Vector3 point;
    }

    public static class Physics {
        /// <summary>
        /// Tests only BoxColliders, as axis-aligned boxes that ignore rotation. Unity casts against
        /// every collider type.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit();
            foreach (BoxCollider box in Engine.Live().Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null)) {
                Vector3 size = box.size, low = box.transform.position - size * 0.5f;
                float enter = float.NegativeInfinity, exit = maxDistance;
                for (int i = 0; i < 3; i++) {
                    float t1 = (low[i] - origin[i]) / direction[i], t2 = (low[i] + size[i] - origin[i]) / direction[i];
                    enter = MathF.Max(enter, MathF.Min(t1, t2));
                    exit = MathF.Min(exit, MathF.Max(t1, t2));
                }
                if (enter >= 0 && enter <= exit) {
                    maxDistance = enter;
                    hitInfo = new RaycastHit { transform = box.transform, point = origin + direction * enter };
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Camera : Component {
        public float orthographicSize = 5;
        public static Camera main => Engine.Live().FirstOrDefault(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();
        /// <summary>
        /// Maps pixels as a camera looking straight down would and ignores the camera's rotation.
        /// Unity uses the camera's full transform and projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float unit = 2 * orthographicSize / Screen.height;
            return transform.position + new Vector3((position.x - Screen.width / 2f) * unit, -position.z, (position.y - Screen.height / 2f) * unit);
        }
    }

    public struct Touch { public Vector2 position; }

    public static class Input {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time {
        public static float timeScale = 1, deltaTime, time, fixedDeltaTime = 0.02f;
    }

    public static class Screen {
        public static int width = 1080, height = 1920;
        public static bool fullScreen;
        public static void SetResolution(int width, int height, bool fullscreen) {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application {
        public static event Action quitting;
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Engine {
        internal static List<GameObject> objects = new();
        internal static List<(MonoBehaviour target, string method, float due)> invokes = new();
        static HashSet<MonoBehaviour> started = new();

        public static void Run(float seconds) {
            float step = Time.fixedDeltaTime;
            for (int frame = 0; frame < MathF.Round(seconds / step); frame++) {
                foreach (MonoBehaviour b in Behaviours().Where(started.Add)) Call(b, "Start", null);
                if (Time.timeScale > 0) {
                    // The unscaled step is used for both FixedUpdate and Update, and it keeps its
                    // last value while paused. In Unity, deltaTime in Update is scaled by
                    // timeScale.
                    Time.deltaTime = step;
                    foreach (MonoBehaviour b in Behaviours()) Call(b, "FixedUpdate", null);
                    foreach (Rigidbody body in Live().Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic))
                        body.transform.position = body.transform.position + body.velocity * step;
                }
                foreach (MonoBehaviour b in Behaviours()) Call(b, "Update", null);
                Time.time += step * Time.timeScale;
                foreach (var due in invokes.Where(i => i.due <= Time.time).ToList()) {
                    invokes.Remove(due);
                    if (objects.Contains(due.target.gameObject)) Call(due.target, due.method, null);
                }
            }
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeSelf);
        static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(b => objects.Contains(b.gameObject));

        internal static void Call(Component target, string methodName, object value) {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene { public string name; }

    public static class SceneManager {
        static Scene active;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Swaps the objects at once. Unity finishes loading a scene only in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) {
            Engine.objects.Clear();
            active = new Scene { name = sceneName };
            Scenes.Build(sceneName);
        }
    }
}

namespace UnityEngine.UI {
    public class Slider : Component { public float value; }
}

namespace TMPro {
    public class TMP_Text : UnityEngine.Component { public string text; }
}
