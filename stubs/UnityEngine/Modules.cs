// Stand-in for the Unity engine: its UI and scene management modules.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The engine's build settings: the scenes that LoadScene may load.
        public static readonly Dictionary<string, Action> scenes = new();

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out var build))
                throw new ArgumentException($"Scene '{sceneName}' is not listed in the build settings");
            foreach (var t in Engine.roots.ToArray()) Engine.Kill(t.gameObject);
            build();
        }
    }
}
