// Plain stand-in for the Unity engine (not Unity): logging, quitting, keyboard input, scene loading
// and the serialization attributes.
namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application {
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quit = true;
        }
    }

    /// <summary>
    /// Only these eight keys exist, and they are numbered from 0, so their int values differ from
    /// Unity's KeyCode.
    /// </summary>
    public enum KeyCode { Space, S, D, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.heldBefore.Contains(key);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {}
}

namespace UnityEngine.Serialization {
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute {
        public FormerlySerializedAsAttribute(string oldName) {}
    }
}

namespace UnityEngine.SceneManagement {
    // The load takes effect at the end of the frame.
    public static class SceneManager {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => LoadScene(Engine.Scenes[sceneBuildIndex].name);
    }
}
