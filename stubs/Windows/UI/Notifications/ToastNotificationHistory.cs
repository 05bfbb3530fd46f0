// Stand-in for the Windows Runtime toasts (Windows.UI.Notifications), which are not here: no
// popup is drawn; shown toasts are kept in the app's history (the Action Center).
using System.Collections.Generic;
using System.Linq;

namespace Windows.UI.Notifications
{
    public sealed class ToastNotificationHistory
    {
        /// <summary>
        /// Kept only in this process's memory, per application id; Windows keeps the real Action
        /// Center history outside the app.
        /// </summary>
        private readonly Dictionary<string, List<ToastNotification>> _toasts = new Dictionary<string, List<ToastNotification>>();

        internal ToastNotificationHistory()
        {
        }

        public IReadOnlyList<ToastNotification> GetHistory(string applicationId)
        {
            lock (_toasts)
            {
                return Toasts(applicationId).ToList();
            }
        }

        public void RemoveGroup(string group, string applicationId)
        {
            lock (_toasts)
            {
                Toasts(applicationId).RemoveAll(t => t.Group == group);
            }
        }

        public void Clear(string applicationId)
        {
            lock (_toasts)
            {
                Toasts(applicationId).Clear();
            }
        }

        internal void Add(string applicationId, ToastNotification toast)
        {
            lock (_toasts)
            {
                List<ToastNotification> toasts = Toasts(applicationId);
                toasts.RemoveAll(t => t.Tag == toast.Tag && t.Group == toast.Group);
                toasts.Add(toast);
            }
        }

        private List<ToastNotification> Toasts(string applicationId)
        {
            if (!_toasts.TryGetValue(applicationId, out List<ToastNotification> toasts))
            {
                toasts = new List<ToastNotification>();
                _toasts.Add(applicationId, toasts);
            }
            return toasts;
        }
    }
}
