// Stand-in for the Windows Runtime toasts (Windows.UI.Notifications), which are not here: no
// popup is drawn; shown toasts are kept in the app's history (the Action Center).
using System;

namespace Windows.UI.Notifications
{
    public sealed class ToastFailedEventArgs
    {
        internal ToastFailedEventArgs(Exception errorCode)
        {
            ErrorCode = errorCode;
        }

        public Exception ErrorCode { get; }
    }
}
