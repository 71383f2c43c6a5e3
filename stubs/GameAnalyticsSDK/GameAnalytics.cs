// Stand-in for the GameAnalytics SDK, whose service can't be reached here: a design event is
// only logged.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            UnityEngine.Debug.Log("Design event: " + eventName);
        }
    }
}
