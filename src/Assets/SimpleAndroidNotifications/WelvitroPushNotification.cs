/*
 * On Start, if sendOnStart is set, or whenever PushNotify is called, every pending notification is
 * cancelled through NotificationManager and one new one is scheduled. Its delay is the delay
 * count, read in the unit that timer selects. The title is the product name, the message is "Play
 * <name> now!!!", and it uses the app icon with a blue bell icon.
 */
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class WelvitroPushNotification : MonoBehaviour
    {
        public Timer timer;
        public bool sendOnStart = true;
        public int delay = 1;

        // Use this for initialization
        private void Start()
        {
            if (sendOnStart)
            {
                PushNotify();
            }
        }

        public void PushNotify()
        {
            NotificationManager.CancelAll();
            // Each branch differs only in the TimeSpan unit. For example, Hours with delay 1 gives
            // TimeSpan.FromHours(1). A timer value outside the four enum members sends nothing
            // after the cancel.
            if (timer == Timer.Seconds)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(delay), Application.productName,
                    "Play " + Application.productName +" now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);
            }
            else if (timer == Timer.Minutes)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromMinutes(delay), Application.productName,
                     "Play " + Application.productName + " now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);
            }
            else if (timer == Timer.Hours)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromHours(delay), Application.productName,
                     "Play " + Application.productName + " now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);
            }
            else if (timer == Timer.Days)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromDays(delay), Application.productName,
                     "Play " + Application.productName + " now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);
            }
        }
        public enum Timer
        {
            Seconds,
            Minutes,
            Hours,
            Days
        }
    }
}
