// Stands in for Simple Android Notifications' NotificationManager, which schedules Android
// notifications: here they are kept on a stand-in device list.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        // STAND-IN ONLY: the notifications scheduled on the stand-in device.
        public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();

        static int lastId;

        public static void CancelAll()
        {
            Scheduled.Clear();
        }

        /// <summary>
        /// Schedules a notification with the app icon as its large icon; returns its id.
        /// </summary>
        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            NotificationParams notification = new NotificationParams
            {
                Id = ++lastId,
                Delay = delay,
                Title = title,
                Message = message,
                Ticker = message,
                SmallIcon = smallIcon,
                SmallIconColor = smallIconColor,
                LargeIcon = "app_icon"
            };
            Scheduled.Add(notification);
            return notification.Id;
        }
    }
}
