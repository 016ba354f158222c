// Stand-in for the analytics service's Unity SDK: it prints each event on the console and sends
// nothing anywhere.
using System;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start, Complete }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus status, string progression) =>
            Console.WriteLine($"GameAnalytics: progression {status} {progression}");

        public static void NewDesignEvent(string eventName) => Console.WriteLine($"GameAnalytics: design {eventName}");
    }
}
