// Stand-in for the rest of the Unity engine that the game calls: Time, Screen, Application's network
// state, PlayerPrefs (in memory), Debug and Gizmos (printed), Sprite, Animator, Animation and the
// inspector attributes.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// The device's screen.
    /// </summary>
    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        internal static NetworkReachability? reachability;

        /// <summary>
        /// This machine's network state, unless a test has set one.
        /// </summary>
        public static NetworkReachability internetReachability
        {
            get { return reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable); }
            set { reachability = value; }
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Prints what the editor would draw.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine($"Gizmos: wire sphere at {center}, radius {radius}, {color}");
        }
    }

    public class Sprite : Object
    {
    }

    /// <summary>
    /// Keeps the last state played and the last trigger set, for a run to read.
    /// </summary>
    public class Animator : Behaviour
    {
        public string PlayedState { get; private set; }
        public string Trigger { get; private set; }

        public void Play(string stateName)
        {
            PlayedState = stateName;
        }

        public void SetTrigger(string name)
        {
            Trigger = name;
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
