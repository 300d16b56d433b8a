// Stand-in for the Unity engine (UnityEngine), written for this project and not Unity's code: only
// the members that the game's scripts, the example and the tests call, and EngineLoop, which runs
// the frames that Unity runs for a game.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a small scene in memory: each new GameObject joins EngineLoop's shared list, and
    /// lookups, frames and removals all walk that list, with each object's components in its own
    /// list. EngineLoop.RunFrame drives Start, Update, coroutines and agent moves. There is no
    /// physics or rendering, so trigger methods run only when a caller sends them as messages.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // No Awake or OnEnable runs here, and the clone's behaviours first run Start in the
            // next frame, whereas Unity calls Awake on an active clone during Instantiate.
            GameObject clone = EngineLoop.Clone(original, null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        // The object goes at the end of the frame; the coroutines that end with it, at once.
        public static void Destroy(Object obj)
        {
            EngineLoop.Destroy(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineLoop.objects)
                if (go.activeInHierarchy)
                    foreach (Component component in go.components)
                        if (component is T) found.Add((T)component);
            return found.ToArray();
        }

    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T) return (T)component;
            return null;
        }

        /// <summary>
        /// Inactive children are searched too, unlike Unity, whose GetComponentInChildren without
        /// includeInactive skips components on inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        // Calls the method, private or not, on each MonoBehaviour of this object that has it.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A method name that no behaviour has is silently ignored in this stub, while
                // Unity's SendMessage by default logs an error when no receiver is found.
                if (component is MonoBehaviour && method != null) method.Invoke(component, new[] { value });
            }
        }

        // By name, or by a path "a/b/c" that ends at the object, among active objects.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in EngineLoop.objects)
            {
                int i = path.Length - 1;
                for (Transform t = go.transform; i >= 0 && t != null && t.gameObject.name == path[i]; t = t.parent) i--;
                if (i < 0 && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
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

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component CloneTo(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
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
            EngineLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.StopCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        // Turns the forward axis (z) toward the point, keeping the up axis above the horizon.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double flat = System.Math.Sqrt(d.x * d.x + d.z * d.z);
            rotation = Quaternion.Euler((float)(-System.Math.Atan2(d.y, flat) * Quaternion.Degrees), (float)(System.Math.Atan2(d.x, d.z) * Quaternion.Degrees), 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        internal const double Degrees = 180 / System.Math.PI;
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Unity's order: about z, then x, then y, in degrees.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        }

        static Quaternion Axis(float angle, float ax, float ay, float az)
        {
            float s = (float)System.Math.Sin(angle / Degrees / 2);
            return new Quaternion(ax * s, ay * s, az * s, (float)System.Math.Cos(angle / Degrees / 2));
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = System.Math.Clamp(t, 0, 1);
            if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float length = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is left out.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message ?? "Null");
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A coroutine that yields this resumes in the next frame in this stub, while Unity resumes it
    /// at the end of the same frame.
    /// </summary>
    public class WaitForEndOfFrame
    {
    }

    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public void Stop()
        {
            playing = null;
        }

        /// <summary>
        /// Stays true until Stop or another Play, even for a name that was never added, whereas in
        /// Unity IsPlaying turns false when a non-looping clip ends and playing an unknown clip
        /// fails.
        /// </summary>
        public bool IsPlaying(string animation)
        {
            return playing == animation;
        }
    }

    public class Animator : Behaviour
    {
        string state;

        public void Play(string stateName)
        {
            state = stateName;
        }

        public bool IsPlaying(string stateName)
        {
            return state == stateName;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped { get; private set; }
        bool hasPath;
        Vector3 target;

        public Vector3 destination
        {
            get { return target; }
            set { SetDestination(value); }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }

        // Unknown, so infinite, until a destination is set.
        public float remainingDistance
        {
            get { return hasPath ? Vector3.Distance(transform.position, target) : float.PositiveInfinity; }
        }

        public void Stop()
        {
            isStopped = true;
        }

        /// <summary>
        /// The agent slides straight toward its target at a fixed speed, with no acceleration,
        /// obstacles or navigation mesh, unlike Unity's agent, which follows a computed path.
        /// </summary>
        internal void Move(float seconds)
        {
            float distance = remainingDistance;
            if (!hasPath || isStopped || !enabled || distance == 0) return;
            transform.position += (target - transform.position) * System.Math.Min(1, speed * seconds / distance);
        }
    }

    /// <summary>
    /// No contact is ever detected in this stub, unlike Unity, where overlapping colliders with a
    /// trigger call OnTriggerEnter and OnTriggerStay on their own.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CapsuleCollider : Collider
    {
        public int direction;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // The scenes are not part of this project: loading one only records its index.
    public static class Application
    {
        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
        }
    }

    // Sign-in and leaderboards: the local user always signs in, and each board keeps the last score.
    public static class Social
    {
        static readonly Dictionary<string, long> boards = new Dictionary<string, long>();
        public static readonly LocalUser localUser = new LocalUser();

        public static void ReportScore(long score, string board, System.Action<bool> callback)
        {
            boards[board] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (string board in boards.Keys) ShowBoard(board);
        }

        internal static void ShowBoard(string board)
        {
            System.Console.WriteLine(boards.ContainsKey(board) ? board + ": " + boards[board] : board + ": no score");
        }
    }

    public class LocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(System.Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    /// <summary>
    /// The engine's own loop, which Unity has no public member for: runs one frame, or empties the scene.
    /// </summary>
    public static class EngineLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int resumeFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> destroyed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static double now;
        static int frame;

        // Start on new behaviours, Update, due coroutines, agents' moves, then the frame's Destroys.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            frame++;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (!behaviour.started && behaviour.enabled)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (behaviour.started && behaviour.enabled) Call(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && frame >= routine.resumeFrame && now >= routine.resumeAt - 1e-4) Step(routine);
            foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>()) agent.Move(seconds);
            foreach (Object obj in destroyed.ToArray())
            {
                if (obj is GameObject) Remove((GameObject)obj);
                else Remove((Component)obj);
            }
            destroyed.Clear();
        }

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            destroyed.Clear();
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component component in original.components)
            {
                if (component is Transform) continue;
                // Field values are copied shallowly, so references to objects inside the cloned
                // hierarchy still point to the originals, and lists are shared; Unity's
                // Instantiate instead redirects such references to the copies and copies lists and
                // arrays.
                Component clone = component.CloneTo(copy);
                if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children.ToArray()) Clone(child.gameObject, copy.transform);
            return copy;
        }

        // Runs the body at once up to its first yield.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            routines.RemoveAll(r => r.owner == owner && r.body == body);
        }

        // WaitForSeconds resumes once its time has passed; anything else, the next frame.
        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? 0 : now + wait.seconds;
            routine.resumeFrame = wait == null ? frame + 1 : 0;
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (info != null) info.Invoke(behaviour, null);
        }

        internal static void Destroy(Object obj)
        {
            destroyed.Add(obj);
            routines.RemoveAll(r => r.owner == obj || Within(r.owner.transform, obj));
        }

        static bool Within(Transform transform, Object obj)
        {
            return transform != null && (transform.gameObject == obj || Within(transform.parent, obj));
        }

        /// <summary>
        /// A removed object stays a non-null reference that callers can still use, unlike Unity,
        /// where a destroyed object compares equal to null.
        /// </summary>
        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.transform.parent = null;
            objects.Remove(go);
        }

        static void Remove(Component component)
        {
            component.gameObject.components.Remove(component);
        }
    }
}

// Imported by the scripts, with nothing in them used: a placeholder each lets the usings compile.
namespace UnityEngine.UI
{
    class Placeholder
    {
    }
}

namespace UnityEngine.SceneManagement
{
    class Placeholder
    {
    }
}

namespace UnityEngine.Analytics
{
    class Placeholder
    {
    }
}
