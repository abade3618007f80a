// Stands in for Simple Android Notifications' NotificationIcon: the material icons a
// notification can show in the status bar.
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell
    }
}
