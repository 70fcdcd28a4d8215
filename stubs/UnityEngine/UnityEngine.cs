// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// and the example call, doing what Unity does with them. Host.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Unity compares objects by reference; declared here so any two Objects compare.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        // Clones the object with copies of its components into the current scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.SetActive(original.activeSelf);
            foreach (var component in original.components.Skip(1))
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour script) script.started = false;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            foreach (var type in components) AddComponent(type);
            Host.Objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active;   // no parenting here
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.active && o.name == name);

        // Calls the named method on every script of the object, as a UI button or animation event does.
        public void SendMessage(string methodName)
        {
            if (!GetComponents<MonoBehaviour>().Aggregate(false, (found, script) => script.Call(methodName) | found))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool runs => enabled && gameObject.activeInHierarchy;

        // Calls a message such as Start or Update; like Unity, an exception is logged and the game goes on.
        internal bool Call(string method)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (found == null) return false;
            try { found.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        /// <summary>
        /// The same as position here, which matches Unity only for an object with no parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        // Like Unity's default, the move is in the object's own axes.
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        private System.Numerics.Quaternion q;
        public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };

        // Rotates around z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.q);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    /// <summary>
    /// Holds only enabled and speed: no controller plays and no animation events fire in this stub,
    /// unlike Unity. The example sends such events by hand as object.Method tokens.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>
        /// Keeps only the name and a length of lengthSamples / frequency. Channels and stream are
        /// ignored in this stub, while Unity uses them to allocate the sample data.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        private AudioClip current;
        private float time;
        private bool playing, paused;
        public float volume { get; set; } = 1f;
        public bool isPlaying => playing && !paused;

        public AudioClip clip
        {
            get => current;
            set { current = value; time = 0; playing = paused = false; }
        }

        // After Pause, Play goes on from where the clip stopped.
        public void Play()
        {
            if (!paused) time = 0;
            playing = current != null;
            paused = false;
        }

        public void Pause() => paused = playing;

        internal void Advance(float seconds)
        {
            if (isPlaying && (time += seconds) >= current.length) playing = false;
        }
    }

    public class Sprite : Object { }

    /// <summary>
    /// Only a velocity: this stub has no gravity or collisions, unlike Unity's default Rigidbody,
    /// which falls under gravity. Host.Frame moves the object by velocity × deltaTime.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    // Unity's key codes for the keys the game uses.
    public enum KeyCode { Tab = 9, Escape = 27, Space = 32, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, E = 101, Q = 113 }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Returns the line's value at once, whereas Unity's keyboard axes ramp toward it over
        /// several frames.
        /// </summary>
        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out var value) ? value : 0f;

        // The keys the host holds this frame, then the events that keybd_event queued since the last frame.
        internal static void NextFrame()
        {
            down = new HashSet<KeyCode>(Host.Keys.Except(held));
            up = new HashSet<KeyCode>(held.Except(Host.Keys));
            held = new HashSet<KeyCode>(Host.Keys);
            while (take_key_event(out byte vk, out int flags) != 0)
            {
                var key = (KeyCode)(vk >= 'A' && vk <= 'Z' ? vk + 32 : vk);   // virtual keys A..Z are Unity's a..z
                if ((flags & 2) != 0) up.Add(key);   // KEYEVENTF_KEYUP
                else down.Add(key);
            }
        }

        [DllImport("user32.dll")]
        private static extern int take_key_event(out byte vk, out int flags);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * random.Next(16777217) / 16777216f;
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
