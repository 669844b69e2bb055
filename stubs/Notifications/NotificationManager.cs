// Stand-in for the SimpleAndroidNotifications plugin: scheduled notifications are kept in memory, nothing is shown.
using System.Collections.Generic;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        public static readonly List<string> Scheduled = new List<string>();
        public static void CancelAll() => Scheduled.Clear();
    }
}
