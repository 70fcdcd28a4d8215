// Stand-in for Unity's UnityEngine.UI and UnityEngine.SceneManagement: only the members that the
// game's scripts and the example call.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Slider : Behaviour
    {
        private float current;
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static string pending;
        private static AsyncOperation loading;

        public static void LoadScene(string sceneName) => pending = sceneName;
        public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new AsyncOperation { sceneName = sceneName };

        // At the end of a frame: an async load rises to 0.9 and holds there until activation is
        // allowed; then the scene loads, dropping every object of the old one.
        internal static void EndFrame()
        {
            if (loading != null && (loading.progress = Math.Min(0.9f, loading.progress + 0.1f)) >= 0.9f && loading.allowSceneActivation)
            {
                loading.progress = 1f;
                pending = loading.sceneName;
                loading = null;
            }
            if (pending == null) return;
            var build = Host.Scenes[pending];
            pending = null;
            Host.Objects.Clear();
            build();
        }
    }
}
