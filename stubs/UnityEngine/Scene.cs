// Stand-in for Unity's scene and script loop (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, WaitForSeconds, Application), plus Engine, the host's handle that runs frames and
// builds levels. Written from the game's calls; no renderer, no physics engine, no asset loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies a prefab, its transform and its components into the running scene.
        public static Object Instantiate(Object original)
        {
            // Anything but a GameObject throws InvalidCastException here, while Unity also clones
            // components and other objects.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
            {
                // MemberwiseClone copies every field, private ones too, and shallowly, so a field
                // pointing at the source or its components still points there; Unity copies
                // serialized fields only and repoints references inside the prefab to the copy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour)
                {
                    ((MonoBehaviour)clone).started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }

        // Takes an object out of the scene and stops the coroutines of its components.
        public static void Destroy(Object obj)
        {
            // Removal is immediate here, whereas Unity's Destroy takes effect after the current
            // Update loop.
            Engine.scene.Remove((GameObject)obj);
            Engine.StopCoroutines((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.scene.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here, unlike Unity, which calls both during AddComponent
            // on an active object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        // Calls the named method on each of the object's components that has it.
        public void SendMessage(string methodName)
        {
            // A method that no component has is ignored here, while Unity's default SendMessage
            // logs an error; inactive objects receive it here too, unlike in Unity.
            foreach (Component component in components.ToArray())
            {
                Engine.Call(component, methodName);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(go => go.active && go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.scene.FirstOrDefault(go => go.active && go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Quaternion turn = Quaternion.identity;

        // Kept at unit length, as Unity keeps it.
        public Quaternion rotation
        {
            get { return turn; }
            set
            {
                float m = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
                turn = new Quaternion(value.x / m, value.y / m, value.z / m, value.w / m);
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    // Waits in scaled time: nothing waiting resumes while Time.timeScale is 0.
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }

    // The host's part: it registers level builders and runs frames, as Unity's player loop would.
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float time;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static string pendingLevel;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static int frameCount;

        public static IEnumerable<GameObject> objects { get { return scene; } }

        public static void RegisterLevel(string name, Action builder)
        {
            levels[name] = builder;
        }

        // Keeps an object out of the running scene, to be copied with Instantiate.
        public static GameObject MakePrefab(GameObject go)
        {
            scene.Remove(go);
            return go;
        }

        public static void Frame(float dt)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            GameObject[] live = scene.Where(go => go.activeSelf).ToArray();
            foreach (GameObject go in live)
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null)
                {
                    body.Step(Time.deltaTime);
                }
            }
            Send(live, "Start");
            Send(live, "Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && frameCount >= routine.frame && Time.time >= routine.time)
                {
                    Step(routine);
                }
            }
            Send(live, "LateUpdate");
            GUI.drawn.Clear();
            // Sent once a frame here, while Unity calls OnGUI at least for a layout and a repaint
            // event each frame.
            Send(live, "OnGUI");
            Input.EndFrame();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                scene.Clear();
                routines.Clear();
                Console.WriteLine("[level] " + level);
                Action builder;
                if (levels.TryGetValue(level, out builder))
                {
                    builder();
                }
            }
        }

        static void Send(GameObject[] live, string message)
        {
            // Start once before a script's first Update, and nothing else before it.
            foreach (GameObject go in live)
            {
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!script.enabled || !go.activeSelf || !scene.Contains(go) || script.started == (message == "Start"))
                    {
                        continue;
                    }
                    script.started = true;
                    IEnumerator routine = Call(script, message) as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(script, routine);
                    }
                }
            }
        }

        internal static object Call(Component target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            // Exceptions thrown by a script leave Frame unwrapped and stop the run, whereas Unity
            // logs them and goes on with the other scripts.
            return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // Runs the coroutine to its first yield at once, as Unity does.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine();
            routine.owner = owner;
            routine.body = body;
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frameCount + 1;
            routine.time = Time.time + (wait == null ? 0 : wait.seconds);
        }

        internal static void StopCoroutines(GameObject go)
        {
            routines.RemoveAll(routine => routine.owner.gameObject == go);
        }
    }
}
