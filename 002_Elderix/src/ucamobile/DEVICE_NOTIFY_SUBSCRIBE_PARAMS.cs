using System;
using System.Runtime.InteropServices;

namespace ucamobile
{
    /// <summary>
    /// powrprof's DEVICE_NOTIFY_SUBSCRIBE_PARAMS: the routine that gets the suspend and resume
    /// notifications, and the context it is given back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DEVICE_NOTIFY_SUBSCRIBE_PARAMS
    {
        public PowerEventCallback Callback;
        public IntPtr Context;
    }
}
