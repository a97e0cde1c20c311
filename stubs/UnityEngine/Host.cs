// Stand-in for Unity (not Unity's code): the frame loop, input and physics that the engine runs for
// the scripts, and the few host calls the example and the tests make.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Call { public MonoBehaviour target; public string method; public float due, rate; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Call> invokes = new List<Call>();
        internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        internal static bool loadPending;
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static Action builder;

        public static bool quit;

        /// <summary>Empties the engine and keeps build for SceneManager.LoadScene.</summary>
        public static void NewScene(Action build)
        {
            objects.Clear(); prefabs.Clear(); destroyQueue.Clear(); invokes.Clear(); contacts.Clear();
            held.Clear(); down.Clear(); up.Clear(); ignored.Clear();
            Time.time = 0; Time.timeScale = 1; Random.rng = new System.Random(1);
            loadPending = quit = false;
            builder = build;
        }

        /// <summary>Takes go out of the scene and keeps it for Resources.Load under its name.</summary>
        public static void Prefab(GameObject go)
        {
            Remove(go, false);
            prefabs[go.name] = go;
        }

        public static void Press(string key) { held.Add(key); down.Add(key); }
        public static void Release(string key) { held.Remove(key); up.Add(key); }

        public static void Step(float dt)
        {
            foreach (MonoBehaviour mb in Live().Where(mb => !mb.awoken)) { mb.awoken = true; Send(mb, "Awake"); }
            foreach (MonoBehaviour mb in Live().Where(mb => mb.enabled && !mb.started)) { mb.started = true; Send(mb, "Start"); }
            Time.deltaTime = dt * Time.timeScale;
            if (Time.timeScale > 0)
            {
                Run("FixedUpdate");
                PhysicsStep();
            }
            Run("Update");
            Time.time += Time.deltaTime;
            foreach (Call c in invokes.ToArray().Where(c => c.due <= Time.time + 0.0001f))
            {
                if (c.rate > 0) c.due += c.rate; else invokes.Remove(c);
                Send(c.target, c.method);
            }
            down.Clear(); up.Clear();
            foreach (Object o in destroyQueue.ToArray())
            {
                if (o is GameObject go) Remove(go, true);
                else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            destroyQueue.Clear();
            invokes.RemoveAll(c => c.target.destroyed);
            if (loadPending) builder();
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>());

        static void Run(string message)
        {
            foreach (MonoBehaviour mb in Live().Where(mb => mb.enabled && mb.started)) Send(mb, message);
        }

        static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            if (!messages.TryGetValue((mb.GetType(), message), out MethodInfo m))
                messages[(mb.GetType(), message)] = m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(mb, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        static void Remove(GameObject go, bool destroy)
        {
            objects.Remove(go);
            if (destroy)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
                go.transform.parent?.children.Remove(go.transform);
            }
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject, destroy);
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            // In this stub a clone receives only public instance fields, unlike Unity's
            // Instantiate, which also copies private fields marked SerializeField.
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
                foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object v = f.GetValue(pair.Key);
                    f.SetValue(pair.Value, v is Object o && map.ContainsKey(o) ? map[o] : v);
                }
            return copy;
        }

        static GameObject Copy(GameObject go, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(go.name) { tag = go.tag, layer = go.layer, activeSelf = go.activeSelf };
            map[go] = copy;
            map[go.transform] = copy.transform;
            foreach (Component c in go.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in go.transform.children) Copy(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static Collider[] Colliders() =>
            objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Collider>()).ToArray();

        static void PhysicsStep()
        {
            foreach (FixedJoint j in objects.SelectMany(go => go.GetComponents<FixedJoint>()).Where(j => j.connectedBody != null))
                j.transform.position = j.connectedBody.transform.position + j.offset;

            Collider[] cols = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Length; i++)
                for (int k = i + 1; k < cols.Length; k++)
                    if (Touch(cols[i].gameObject, cols[k].gameObject)) now.Add((cols[i], cols[k]));
            foreach ((Collider a, Collider b) in now) Contact(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
            foreach ((Collider a, Collider b) in contacts.Where(p => !now.Contains(p)))
                if (!a.destroyed && !b.destroyed && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) Contact(a, b, "Exit");
            contacts = now;
        }

        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; t != null; t = t.parent) if (t == b) return true;
            return false;
        }

        static bool Touch(GameObject a, GameObject b)
        {
            if (Related(a.transform, b.transform) || Related(b.transform, a.transform)) return false;
            if (Physics.GetIgnoreLayerCollision(a.layer, b.layer)) return false;
            if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) return false;
            // Here overlap is tested on axis-aligned boxes sized by local scale, ignoring rotation
            // and collider shape, unlike Unity, which uses each collider's real geometry.
            Vector3 d = a.transform.position - b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(d.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(d.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
                && Math.Abs(d.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
        }

        static void Contact(Collider a, Collider b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour mb in self.gameObject.GetComponents<MonoBehaviour>())
                    Send(mb, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : new Collision { gameObject = other.gameObject });
        }

        // Distance along the ray to the box, or -1 when it misses it or holds the ray's origin.
        internal static float Enter(Ray ray, Collider c)
        {
            float near = float.MinValue, far = float.MaxValue;
            Vector3 centre = c.transform.position, scale = c.transform.localScale;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] m = { centre.x, centre.y, centre.z }, h = { Math.Abs(scale.x) / 2, Math.Abs(scale.y) / 2, Math.Abs(scale.z) / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i] - m[i]) > h[i]) return -1;
                    continue;
                }
                float t1 = (m[i] - h[i] - o[i]) / d[i], t2 = (m[i] + h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > 0 && near <= far ? near : -1;
        }

        internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            foreach (Collider c in Colliders().Where(c => c.gameObject.layer != 2))
            {
                float t = Enter(ray, c);
                if (t >= 0 && t <= maxDistance && (hit.collider == null || t < hit.distance)) hit = new RaycastHit { collider = c, distance = t };
            }
            return hit.collider != null;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Host.Raycast(ray, out hitInfo, maxDistance);

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) Host.ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
            else Host.ignored.Remove((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => Host.ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>
        /// Fixed at the screen centre in this stub, whereas in Unity it follows the mouse.
        /// </summary>
        public static Vector3 mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f);
        public static bool GetButton(string buttonName) => Host.held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => Host.down.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => Host.up.Contains(buttonName);
        public static bool GetKeyDown(string name) => Host.down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool lockCursor;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application
    {
        /// <summary>
        /// The system temp folder in this stub; Unity uses a per-application data folder.
        /// </summary>
        public static string persistentDataPath = Path.GetTempPath();
        public static void Quit() { Host.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// Empty in this stub, whereas Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// This stub drops the bounds, whereas Unity keeps them in the attribute's min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// Always 0 in this stub, whereas in Unity it is the active scene's index in the build
        /// settings.
        /// </summary>
        public int buildIndex => 0;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
        /// <summary>
        /// This stub ignores the index and only sets a flag that makes Host.Step rerun the stored
        /// builder at the end of the step, whereas Unity loads the scene with that build index.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { Host.loadPending = true; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) { listeners += call; }
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { }
    public class Button : Behaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
