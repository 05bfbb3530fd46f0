using System;
using System.Runtime.InteropServices;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// ole32's IClassFactory, which ClassFactory implements for CoRegisterClassObject. The methods
    /// return their HRESULT.
    /// </summary>
    [ComImport]
    [Guid("00000001-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClassFactory
    {
        [PreserveSig]
        int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);

        [PreserveSig]
        int LockServer(bool fLock);
    }
}
