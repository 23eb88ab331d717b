// Stand-in for the phone's local notifications: keeps the scheduled reminders and reports each call.
using UnityEngine;

public static class LocalNotificationHelper
{
    public static readonly List<string> Scheduled = new List<string>();

    public static void CancleAllNotification()
    {
        Scheduled.Clear();
        Debug.Log("LocalNotificationHelper.CancleAllNotification");
    }

    public static void ShowNotificationRepeated(string title, string content, int hour, int minute, int second, int repeatSeconds)
    {
        string reminder = $"{title}: {content} at {hour:00}:{minute:00}:{second:00} every {repeatSeconds} s";
        Scheduled.Add(reminder);
        Debug.Log("LocalNotificationHelper.ShowNotificationRepeated " + reminder);
    }
}
