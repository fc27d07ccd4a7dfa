// Stand-in for the GameAnalytics SDK, not the SDK: each design event is logged as a line.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) => Debug.Log("GameAnalytics design event: " + eventName);
    }
}
