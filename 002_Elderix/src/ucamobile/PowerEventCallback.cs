using System;

namespace ucamobile
{
    /// <summary>
    /// DEVICE_NOTIFY_CALLBACK_ROUTINE: called on a system thread with the PBT_* event type.
    /// </summary>
    public delegate int PowerEventCallback(IntPtr context, int type, IntPtr setting);
}
