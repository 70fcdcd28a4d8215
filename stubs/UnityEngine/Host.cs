// Host-only part of the Unity stand-in, not Unity's own API: what the engine does around the
// scripts. The scene table, one frame, the keys and axes held, and the live objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static Dictionary<string, float> Axes = new Dictionary<string, float>();

        // One frame of 1/60 s. Objects made during it begin next frame.
        public static void Frame()
        {
            Input.NextFrame();
            Time.deltaTime = Time.timeScale / 60f;
            var live = Objects.ToArray();
            var scripts = live.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var script in scripts.Where(s => !s.started && s.runs))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(s => s.started && s.runs)) script.Call("Update");
            foreach (var o in live.Where(o => o.activeInHierarchy))
            {
                foreach (var body in o.GetComponents<Rigidbody>()) o.transform.position += body.velocity * Time.deltaTime;
                foreach (var source in o.GetComponents<AudioSource>()) source.Advance(1f / 60f);
            }
            SceneManager.EndFrame();
        }
    }
}
