// Stand-in for the OneSignal push service (not available here): keeps the game's handler; the host delivers notifications to it.
using System.Collections.Generic;
using UnityEngine;

public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

public static class OneSignal
{
    static NotificationReceived handler;

    public static void Init(string appId, string googleProjectNumber, NotificationReceived handler)
    {
        Debug.Log("[OneSignal] Init " + appId + " " + googleProjectNumber);
        OneSignal.handler = handler;
    }

    // The host's call: hands a notification to the kept handler.
    public static void DeliverNotification(string message, Dictionary<string, object> data, bool isActive)
    {
        Debug.Log("[OneSignal] notification " + message);
        handler?.Invoke(message, data, isActive);
    }
}
