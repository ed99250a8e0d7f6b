// Stand-in for the Unity engine's modules that the game uses: UI (Image, Text, Button), scene loading
// (prints and records the scene) and the ads package (only its namespace is used).
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene activeScene;

        public static void LoadScene(string sceneName)
        {
            activeScene.name = sceneName;
            Console.WriteLine("Scene loaded: " + sceneName);
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
