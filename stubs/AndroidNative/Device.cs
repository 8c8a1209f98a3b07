// Stand-in for the device parts of the Android plug-in: the share sheet and local
// notifications. Nothing reaches a device; each call prints what it would show.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, string subject) =>
        Debug.Log("Share [" + caption + "] " + message);
}

public class AndroidNotificationManager
{
    public static AndroidNotificationManager instance { get; internal set; } = new AndroidNotificationManager();

    /// <summary>The scheduled notifications: title, message and delay in seconds.</summary>
    public readonly List<(string title, string message, int seconds)> Scheduled = new List<(string, string, int)>();
    int lastId;

    public int ScheduleLocalNotification(string title, string message, int duration)
    {
        Scheduled.Add((title, message, duration));
        Debug.Log("Notification " + (lastId + 1) + " in " + duration + " s: " + message);
        return ++lastId;
    }

    public void CancelAllLocalNotifications()
    {
        Scheduled.Clear();
        Debug.Log("Notifications cancelled");
    }
}
