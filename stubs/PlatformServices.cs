// Stand-in for the platform services (Facebook sharing, analytics): each call is recorded with its
// values, for a test to read, and printed. No network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Services.PlatformSpecific
{
    public static class PlatformSpecificServicesProvider
    {
        public static PlatformServices Services { get; } = new PlatformServices();
    }

    public class PlatformServices
    {
        public FacebookServices FacebookServices { get; } = new FacebookServices();
        public Analytics Analytics { get; } = new Analytics();
        /// <summary>
        /// Every call made, oldest first.
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        internal static void Record(string call)
        {
            PlatformSpecificServicesProvider.Services.Calls.Add(call);
            Console.WriteLine("Services: " + call);
        }
    }

    public class FacebookServices
    {
        public void ShareLinkGame(SceneName sceneName, int level)
        {
            PlatformServices.Record($"ShareLinkGame({sceneName}, {level})");
        }

        public void ShareImage(Sprite image)
        {
            PlatformServices.Record($"ShareImage({image.name})");
        }
    }

    public class Analytics
    {
        public void SendEvent_EndGame(int level, int star, int gem, int item0, int item1, int item2, int item3, int playCount)
        {
            PlatformServices.Record($"SendEvent_EndGame({level}, {star}, {gem}, {item0}, {item1}, {item2}, {item3}, {playCount})");
        }
    }
}
