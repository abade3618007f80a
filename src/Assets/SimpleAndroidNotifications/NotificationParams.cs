using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Plain data holder. Sound, vibration and light all default on, so a silent notification must
    /// clear each flag.
    /// </summary>
    public class NotificationParams
    {
        // The id of the notification (used to cancel/update a notification).
        public int Id;
        // Delay before showing the notification.
        public TimeSpan Delay;
        // The notification's text that appears in the status bar.
        public string Title;
        // The text of the notification that appear in the expanded view.
        public string Message;
        // A message to show in the status bar.
        public string Ticker;
        // The icon that appears in the status bar (material icon).
        public NotificationIcon SmallIcon;
        // The color of the small icon (material icon).
        public Color SmallIconColor;
        // Android Resources/drawable folder file name.
        public string LargeIcon;
        // Should we play the notification sound.
        public bool Sound = true;
        // Should the device vibrate.
        public bool Vibrate = true;
        // Should the device lights blink.
        public bool Light = true;
    }
}
