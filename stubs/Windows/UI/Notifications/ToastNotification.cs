// Stand-in for the Windows Runtime toasts (Windows.UI.Notifications), which are not here: no
// popup is drawn; shown toasts are kept in the app's history (the Action Center).
using System;
using Windows.Data.Xml.Dom;
using Windows.Foundation;

namespace Windows.UI.Notifications
{
    public sealed class ToastNotification
    {
        public ToastNotification(XmlDocument content)
        {
            Content = content;
        }

        public XmlDocument Content { get; }
        public bool SuppressPopup { get; set; }
        public DateTimeOffset? ExpirationTime { get; set; }
        public string Group { get; set; }
        public string Tag { get; set; }

        public event TypedEventHandler<ToastNotification, ToastDismissedEventArgs> Dismissed;
        public event TypedEventHandler<ToastNotification, ToastFailedEventArgs> Failed;

        /// <summary>
        /// Plays the user (UserCanceled) or the system (TimedOut) closing the toast.
        /// </summary>
        public void Dismiss(ToastDismissalReason reason)
        {
            Dismissed?.Invoke(this, new ToastDismissedEventArgs(reason));
        }

        internal void Fail(Exception error)
        {
            Failed?.Invoke(this, new ToastFailedEventArgs(error));
        }
    }
}
