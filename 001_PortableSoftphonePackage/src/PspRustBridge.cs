using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Runtime.CompilerServices;
using PortableSoftphonePackage;

public sealed partial class PspRustBridge : IPspMsgCallback, IDisposable
{
    private unsafe PIAL.PMES* pPmesInstance;
    private int readerFd = 0;
    private int writerFd = 0;
    private bool m_bInitialized = false;
    private static PspRustBridge s_singleton = null;
    public static PspRustBridge Instance {
        get
        {
            // This uses the same double-checked creation as PortableSoftPhone, but with its own
            // lock object, so the two getters do not contend.
            if (PspRustBridge.s_singleton == null)
            {
                lock (RustManagedWrapperHelper.m_getterMutex)
                {
                    if (PspRustBridge.s_singleton == null)
                    {
                        PspRustBridge.s_singleton = new PspRustBridge();
                    }
                }
            }
            return PspRustBridge.s_singleton;
        }
    }
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
    {
    }

    public void Dispose()
    {
        Dispose(true);
        // Dispose(true) has already run, so finalization is suppressed.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
