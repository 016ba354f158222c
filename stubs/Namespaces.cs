// Stand-in for the engine's UI (UnityEngine.UI.Image), event system (EventSystem.current) and scene
// manager: scenes are code that the host registers under their names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        // Set by the host's part when the player clicks a UI object.
        public GameObject currentSelectedGameObject;

        void OnEnable() => current = this;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new();
        public static string current { get; private set; }
        internal static bool loading;

        // Destroys the current scene's objects and builds the named one; every Awake (then OnEnable) runs before any Start.
        public static void LoadScene(string name)
        {
            foreach (var o in Player.objects) o.gone = true;
            Player.objects.Clear();
            current = name;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (var c in Player.objects.SelectMany(o => o.components).ToList()) Player.Wake(c);
        }
    }
}
