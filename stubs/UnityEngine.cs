// Stand-in for the Unity engine: plain objects and components, scenes, frames, timers and messages, with no rendering and no physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs a scene of plain objects frame by frame. Engine.LoadScene clears the old objects and
    /// calls sceneBuilder. Each Engine.Frame wakes new scripts, calls Start once and then Update on
    /// enabled scripts whose objects are active, and resumes due coroutines. It then moves
    /// rigidbodies by their velocity, applies the queued destroys and loads any queued level.
    /// Scripts are reached by reflection through Engine.Call, so a method a script lacks is simply
    /// skipped.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroys.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// A tag that is not defined just compares unequal in this stub, unlike Unity, which
        /// reports an error.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// A method that no script has is ignored here, while Unity by default reports that the
        /// message had no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(script, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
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

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Run(this, Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Run(this, (IEnumerator)Engine.Call(this, methodName));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 up = new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return current + toTarget * (maxDistanceDelta / distance);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            double yaw = Math.Atan2(forward.x, forward.z) / 2;
            double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            float cy = (float)Math.Cos(yaw), sy = (float)Math.Sin(yaw), cp = (float)Math.Cos(pitch), sp = (float)Math.Sin(pitch);
            return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace);
        }
    }

    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return saved.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return saved.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Prints the address to standard output instead of opening it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// Only raises the quitting event and keeps running, unlike Unity, where Quit ends a built
        /// player.
        /// </summary>
        public static void Quit()
        {
            if (quitting != null) quitting();
        }

        public static void LoadLevel(string name)
        {
            Engine.levelToLoad = name;
        }
    }

    public static class Engine
    {
        class Routine
        {
            public double due;
            public MonoBehaviour owner;
            public IEnumerator steps;
        }

        public static Action<string> sceneBuilder;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static string levelToLoad;
        static readonly List<Routine> routines = new List<Routine>();
        static double clock;

        public static void LoadScene(string name)
        {
            foreach (GameObject obj in objects.ToArray()) Remove(obj);
            routines.Clear();
            destroys.Clear();
            levelToLoad = null;
            RenderSettings.skybox = null;
            RenderSettings.fog = false;
            RenderSettings.ambientIntensity = 1;
            sceneBuilder(name);
            AwakeAll();
        }

        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            clock += Time.deltaTime;
            AwakeAll();
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!script.enabled || !script.gameObject.activeInHierarchy) continue;
                if (!script.started) Call(script, "Start");
                script.started = true;
            }
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
                if (script.started && script.enabled && script.gameObject.activeInHierarchy) Call(script, "Update");
            foreach (Routine routine in routines.Where(r => r.due <= clock + 1e-6).ToArray())
            {
                routines.Remove(routine);
                if (routine.owner) Run(routine.owner, routine.steps);
            }
            // There is no gravity or collision here: a body only moves by its velocity, and any
            // position-freeze bit zeroes that velocity first.
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                if ((body.constraints & RigidbodyConstraints.FreezePosition) != 0) body.velocity = Vector3.zero;
                body.position = body.position + body.velocity * Time.deltaTime;
            }
            foreach (Object obj in destroys)
            {
                Component component = obj as Component;
                if (component == null) Remove((GameObject)obj);
                else if (component.gameObject.components.Remove(component)) component.destroyed = true;
            }
            destroys.Clear();
            if (levelToLoad != null) LoadScene(levelToLoad);
        }

        static void AwakeAll()
        {
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>().Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            foreach (Component component in obj.components) component.destroyed = true;
            foreach (Transform child in obj.transform.children.ToArray()) Remove(child.gameObject);
            obj.transform.parent = null;
            objects.Remove(obj);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            try
            {
                if (steps == null || !steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            WaitForSeconds wait = steps.Current as WaitForSeconds;
            routines.Add(new Routine { due = clock + (wait != null ? wait.seconds : 0), owner = owner, steps = steps });
        }

        public static object Call(MonoBehaviour script, string methodName, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return null;
            try
            {
                return method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static float ambientIntensity;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14,
        FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class FixedJoint : Component
    {
    }

    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets isPlaying, which never turns false again, unlike Unity, where it clears when
        /// the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    public class TerrainData : Object
    {
        public SplatPrototype[] splatPrototypes;
    }

    public class SplatPrototype
    {
        public Texture2D texture;
    }
}
