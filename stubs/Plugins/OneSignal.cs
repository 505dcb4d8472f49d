// Stand-in for the OneSignal push service: no server here. It keeps the app id, the notification
// handler, its flags and the tags it is sent; a notification arrives by calling the kept handler.
// Not OneSignal's code.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

    public static string appId;
    public static NotificationReceived handler;
    public static bool vibrate = true, inAppAlerts = true;
    public static readonly Dictionary<string, string> tags = new Dictionary<string, string>();

    public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationReceived)
    {
        OneSignal.appId = appId;
        handler = notificationReceived;
        Debug.Log("OneSignal: registered " + appId);
    }
    public static void EnableVibrate(bool enable) => vibrate = enable;
    public static void EnableInAppAlertNotification(bool enable) => inAppAlerts = enable;
    public static void SendTag(string key, string value)
    {
        tags[key] = value;
        Debug.Log("OneSignal: tag " + key + " = " + value);
    }

    internal static void Reset() { appId = null; handler = null; vibrate = inAppAlerts = true; tags.Clear(); }
}
