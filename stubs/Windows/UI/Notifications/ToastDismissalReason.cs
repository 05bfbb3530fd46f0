// Stand-in for the Windows Runtime toasts (Windows.UI.Notifications), which are not here: no
// popup is drawn; shown toasts are kept in the app's history (the Action Center).
namespace Windows.UI.Notifications
{
    public enum ToastDismissalReason
    {
        UserCanceled = 0,
        ApplicationHidden,
        TimedOut
    }
}
