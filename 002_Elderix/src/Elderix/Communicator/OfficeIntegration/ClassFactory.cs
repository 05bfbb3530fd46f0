using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Uc;
using Elderix.WindowsIntegration;

namespace Elderix.Communicator.OfficeIntegration
{
    //It's a cocreatable COM type but it doesn't implement
    //IClassFactory, because it would have been impossible
    //to dictate what UCOfficeIntegration COM type to instantiate.
    //So a separate ClassFactory class has been added -
    //- a new CCW type which implements IClassFactory
    //It's just an ordinary CCW class which implements the IClassFactory.
    public class ClassFactory : IClassFactory
    {
        #region IClassFactory Members

        /// <summary>
        /// Every accepted riid hands back the same singleton, always through its
        /// IUCOfficeIntegration interface, whatever was asked for.
        /// </summary>
        public int CreateInstance(nint pUnkOuter, ref Guid riid, out nint ppvObject)
        {
            ucamobile.Logger.Instance.log((int)ILogger.ELogLevel.eInfo, "OfficeIntegration", "CreateInstance: GUID = " + riid);
            ppvObject = IntPtr.Zero;
            // Aggregation is refused with CLASS_E_NOAGGREGATION, which surfaces to COM as a failed
            // HRESULT.
            if (pUnkOuter != IntPtr.Zero)
                Marshal.ThrowExceptionForHR(unchecked((int)0x80040110));

            // The class id, IDispatch and IUnknown are accepted; any other riid gets
            // E_NOINTERFACE.
            if (riid == new Guid("5936BC58-E681-4799-96C3-C006CDF31740") || // GUID of the OfficeIntegration class
                riid == new Guid("00020400-0000-0000-C000-000000000046") || // GUID for interface "IDispatch"
                riid == new Guid("00000000-0000-0000-C000-000000000046")) // GUID for interface "IUnknown"

                ppvObject = Marshal.GetComInterfaceForObject(OfficeIntegration.Instance, typeof(IUCOfficeIntegration));
            else
                Marshal.ThrowExceptionForHR(unchecked((int)0x80004002));

            // Reached only on success, since every failure path throws.
            return 0;
        }

        public int LockServer(bool fLock)
        {
            // The server lifetime follows the desktop client rather than COM locks, so lock counts
            // are ignored.
            return 0;// This method does nothing
        }

        #endregion
    }
}
