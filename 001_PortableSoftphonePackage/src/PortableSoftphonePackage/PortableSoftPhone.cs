using PortableSoftphoneComponent;
using System;
using System.IO;
using System.IO.Pipes;
using System.Media;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace PortableSoftphonePackage
{
    public sealed partial class PortableSoftPhone : IDisposable
    {
        private IPspCallback m_callback = null;

        private IExternalHelper m_externalHelper = null;

        private IPspMsgCallback m_msgCallback = null;

        private Thread m_readerThread = null;

        private static PortableSoftPhone s_singleton = null;

        public unsafe static PortableSoftPhone Instance {
            get
            {
                // The outer check skips the lock once the instance exists, and the inner check
                // stops two threads that both saw null from each creating one.
                if (PortableSoftPhone.s_singleton == null)
                {
                    lock (PSPManagedWrapperHelper.m_getterMutex)
                    {
                        if (PortableSoftPhone.s_singleton == null)
                        {
                            PortableSoftPhone.s_singleton = new PortableSoftPhone();
                        }
                    }
                }
                return PortableSoftPhone.s_singleton;
            }
        }

        public unsafe void SetCallback(IPspCallback callback)
        {
            // The same callback is also handed to the video engine, so both report to one
            // receiver.
            m_callback = callback;
            VideoEngineWindowsLegacy.SetCallback(callback);
            // Keeps this object reachable until the calls above have returned.
            GC.KeepAlive(this);
        }

        public void SetExternalHelper(IExternalHelper helperDelegate)
        {
            Module1.SetHelperDelegate(helperDelegate);
            m_externalHelper = helperDelegate;
        }
        private void ClearCallbackAndHelper()
        {
            string msg = "[PortableSoftPhone::ClearCallbackAndHelper] Clear Callbacks";
            LogHandler.Instance.Info(msg);
            m_externalHelper = null;
            Module1.RemoveHelperDelegate();
            m_callback = null;
        }

        public void SetMsgCallback(IPspMsgCallback callback)
        {
            lock (Mutexes.callbackModifyLock)
            {
                m_msgCallback = callback;
            }
        }

        /// <summary>
        /// Creates the two pipes, starts the engine on one end of each and the reader on the
        /// other. Returns false when the engine was already running.
        /// </summary>
        public unsafe bool Initialize()
        {
            lock (Mutexes.readWriteLock)
            {
                if (m_bInitialized)
                {
                    return false;
                }
                int engineReadFd;
                int engineWriteFd;
                CreatePipe(out engineReadFd, out writerFd);
                CreatePipe(out readerFd, out engineWriteFd);
                pPmesInstance = PIAL.PMES.Create(engineReadFd, engineWriteFd);
                m_readerThread = new Thread(ReadEngineMessages);
                m_readerThread.IsBackground = true;
                m_readerThread.Name = "PSP reader";
                m_readerThread.Start(readerFd);
                m_bInitialized = true;
            }
            LogHandler.Instance.Info("[PortableSoftPhone::Initialize] engine started");
            return true;
        }

        /// <summary>
        /// Writes one message to the engine. Returns its length in bytes, or -1 when the engine
        /// is not running.
        /// </summary>
        public unsafe int SendDataToWriterPipe(string json)
        {
            byte[] utf8 = Encoding.UTF8.GetBytes(json + "\0");
            fixed (byte* data = utf8)
            {
                Parameters parameters = new Parameters();
                parameters.currentJson = (sbyte*)data;
                return WriteToPipe(parameters);
            }
        }

        /// <summary>
        /// Writes the terminated UTF-8 text at currentJson as one length-prefixed message to the
        /// engine's input pipe.
        /// </summary>
        internal unsafe int WriteToPipe(Parameters parameters)
        {
            lock (Mutexes.readWriteLock)
            {
                if (!m_bInitialized)
                {
                    return -1;
                }
                parameters.fileDescriptor = writerFd;
                int length = 0;
                while (parameters.currentJson[length] != 0)
                {
                    length++;
                }
                using (AnonymousPipeClientStream pipe = new AnonymousPipeClientStream(PipeDirection.Out, new SafePipeHandle(new IntPtr(parameters.fileDescriptor), false)))
                using (BinaryWriter writer = new BinaryWriter(pipe, Encoding.UTF8))
                {
                    writer.Write(new string(parameters.currentJson, 0, length, Encoding.UTF8));
                    writer.Flush();
                }
                return length;
            }
        }

        /// <summary>
        /// Closes the engine's input, which ends the engine, then waits for the reader to read the
        /// engine's last message. Returns false when the engine was not running.
        /// </summary>
        public unsafe bool Shutdown()
        {
            Thread readerThread;
            lock (Mutexes.readWriteLock)
            {
                if (!m_bInitialized)
                {
                    return false;
                }
                m_bInitialized = false;
                new SafePipeHandle(new IntPtr(writerFd), true).Dispose();
                PIAL.PMES.Destroy(pPmesInstance);
                pPmesInstance = null;
                readerThread = m_readerThread;
                m_readerThread = null;
                readerFd = 0;
                writerFd = 0;
            }
            // The reader ends when the engine has closed its end, and closes its descriptor.
            readerThread.Join();
            LogHandler.Instance.Info("[PortableSoftPhone::Shutdown] engine stopped");
            return true;
        }

        /// <summary>
        /// Hands each message the engine writes to the message callback, until the engine closes
        /// its end of the pipe.
        /// </summary>
        private void ReadEngineMessages(object fd)
        {
            using (BinaryReader reader = new BinaryReader(new AnonymousPipeClientStream(PipeDirection.In, new SafePipeHandle(new IntPtr((int)fd), true)), Encoding.UTF8))
            {
                try
                {
                    while (true)
                    {
                        string message = reader.ReadString();
                        IPspMsgCallback callback;
                        lock (Mutexes.callbackModifyLock)
                        {
                            callback = m_msgCallback;
                        }
                        if (callback != null)
                        {
                            callback.OnMessageReceived(message);
                        }
                    }
                }
                catch (EndOfStreamException)
                {
                }
            }
        }

        /// <summary>
        /// One anonymous pipe; both ends are handed out as plain descriptors that the caller owns.
        /// </summary>
        private static void CreatePipe(out int readFd, out int writeFd)
        {
            using (AnonymousPipeServerStream pipe = new AnonymousPipeServerStream(PipeDirection.Out, HandleInheritability.None))
            {
                writeFd = pipe.SafePipeHandle.DangerousGetHandle().ToInt32();
                readFd = pipe.ClientSafePipeHandle.DangerousGetHandle().ToInt32();
                // The stream no longer closes the two ends.
                pipe.SafePipeHandle.SetHandleAsInvalid();
                pipe.ClientSafePipeHandle.SetHandleAsInvalid();
            }
        }

        /// <summary>
        /// Shuts the engine down and clears the callbacks.
        /// </summary>
        private void Dispose(bool disposing)
        {
            Shutdown();
            ClearCallbackAndHelper();
            SetMsgCallback(null);
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private unsafe PIAL.PMES* pPmesInstance;
        private int readerFd = 0;
        private int writerFd = 0;
        private bool m_bInitialized = false;
    }
}
