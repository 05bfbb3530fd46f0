using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Runtime.CompilerServices;
using PortableSoftphonePackage;
using PortableSoftphoneComponent;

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
    /// <summary>
    /// Starts PortableSoftPhone's engine connection for a native caller and receives its messages.
    /// </summary>
    public bool Initialize()
    {
        bool started = PortableSoftPhone.Instance.Initialize();
        if (started)
        {
            PortableSoftPhone.Instance.SetMsgCallback(this);
        }
        return started;
    }

    public bool Shutdown()
    {
        return PortableSoftPhone.Instance.Shutdown();
    }

    /// <summary>
    /// msg is terminated UTF-8 JSON and is written as it is; it must stay valid until this returns.
    /// </summary>
    public unsafe int SendMessageToPipe(sbyte* msg)
    {
        Parameters parameters = new Parameters();
        parameters.currentJson = msg;
        return PortableSoftPhone.Instance.WriteToPipe(parameters);
    }

    /// <summary>
    /// The native caller reads the engine's messages in the log it set up through
    /// logHandlerInitializeExtern.
    /// </summary>
    public void OnMessageReceived(string message)
    {
        LogHandler.Instance.Info("[PspRustBridge::OnMessageReceived] " + message);
    }

    public void OnJsonMessageReceived(int messageId, string properties, IPspMsgCallback.EDataType dataType)
    {
        LogHandler.Instance.Info("[PspRustBridge::OnJsonMessageReceived] " + messageId + " " + properties);
    }

    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
    {
        Shutdown();
    }

    public void Dispose()
    {
        Dispose(true);
        // Dispose(true) has already run, so finalization is suppressed.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
