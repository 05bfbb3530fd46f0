/*
 * Declares COM interop types for notification activation: a COM-visible contacts-changed callback,
 * the IUnknown-based activation callback identified by its interface GUID, and the key/value
 * record for user input that is passed to it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;

namespace Elderix.WindowsIntegration.UWP
{
    [ComVisible(true)]
    public delegate void ContactsChangedEventHandler(object sender);

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("53E31837-6600-4A81-9395-75CFFE746F94")]
    [ComVisible(true)]
    public interface INotificationActivationCallback
    {
        /// <summary>
        /// The platform calls this with the app's user model ID, the invocation arguments, and
        /// count entries of user input.
        /// </summary>
        void Activate(
            [MarshalAs(UnmanagedType.LPWStr)] string appUserModelId,
            [MarshalAs(UnmanagedType.LPWStr)] string invokedArgs,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] NOTIFICATION_USER_INPUT_DATA[] data,
            uint count);
    }

    [Serializable]
    public struct NOTIFICATION_USER_INPUT_DATA
    {
        /// <summary>
        /// Both fields are marshaled as wide-string pointers so the layout matches the native
        /// structure.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Key;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string Value;
    }
}
