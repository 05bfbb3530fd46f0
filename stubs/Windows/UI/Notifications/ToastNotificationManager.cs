// Stand-in for the Windows Runtime toasts (Windows.UI.Notifications), which are not here: no
// popup is drawn; shown toasts are kept in the app's history (the Action Center).
namespace Windows.UI.Notifications
{
    public static class ToastNotificationManager
    {
        public static ToastNotificationHistory History { get; } = new ToastNotificationHistory();

        public static ToastNotifier CreateToastNotifier(string applicationId)
        {
            return new ToastNotifier(applicationId);
        }
    }
}
