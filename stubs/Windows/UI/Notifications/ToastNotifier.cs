// Stand-in for the Windows Runtime toasts (Windows.UI.Notifications), which are not here: no
// popup is drawn; shown toasts are kept in the app's history (the Action Center).
// The setting is the user's, from the data file's "notificationSetting" (default Enabled).
using System;

namespace Windows.UI.Notifications
{
    public sealed class ToastNotifier
    {
        private readonly string _applicationId;

        internal ToastNotifier(string applicationId)
        {
            _applicationId = applicationId;
        }

        public NotificationSetting Setting
        {
            get
            {
                string setting = (string)StubData.Load()["notificationSetting"];
                return setting == null ? NotificationSetting.Enabled : (NotificationSetting)Enum.Parse(typeof(NotificationSetting), setting);
            }
        }

        /// <summary>
        /// Puts the toast in the app's history, replacing one with the same tag and group. A
        /// toast that notifications are off for fails instead.
        /// </summary>
        public void Show(ToastNotification notification)
        {
            NotificationSetting setting = Setting;
            if (setting != NotificationSetting.Enabled)
            {
                notification.Fail(new InvalidOperationException("Notifications: " + setting));
                return;
            }
            ToastNotificationManager.History.Add(_applicationId, notification);
        }
    }
}
