/*
 * Sends a GameAnalytics design event named by the caller.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class ButtonAnalytics : MonoBehaviour
{
    public void callAnalytics(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }
}
