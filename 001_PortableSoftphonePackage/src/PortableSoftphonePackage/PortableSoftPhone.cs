using PortableSoftphoneComponent;
using System;
using System.Media;

namespace PortableSoftphonePackage
{
    public sealed partial class PortableSoftPhone : IDisposable
    {
        private IPspCallback m_callback = null;

        private IExternalHelper m_externalHelper = null;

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
            ExternalHelper.SetHelperDelegate(helperDelegate);
            m_externalHelper = helperDelegate;
        }
        private void ClearCallbackAndHelper()
        {
            string msg = "[PortableSoftPhone::ClearCallbackAndHelper] Clear Callbacks";
            LogHandler.Instance.Info(msg);
            m_externalHelper = null;
            ExternalHelper.RemoveHelperDelegate();
            m_callback = null;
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
