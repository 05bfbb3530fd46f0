/*
 * Declares the Media Foundation entry points and COM interfaces used to enumerate video capture
 * devices. They fit together in this order: MFCreateAttributes makes an attribute store, and
 * SetGUID puts the source type key with the video capture value on it. MFEnumDeviceSources takes
 * that store as a filter and returns one IMFActivate per device. GetAllocatedString then reads
 * each device's friendly name and symbolic link. PreserveSig on every interface method makes a
 * failing call return its HRESULT instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// The parts of Media Foundation (mfplat.dll, mf.dll) used to list the video capture devices.
    /// Interface members keep the order of the native vtables.
    /// </summary>
    internal static class MDMMediaFoundationImport
    {
        /// <summary>
        /// Only S_OK has a name, but any other HRESULT still comes back as an unnamed value of this
        /// enum. Failure codes have the high bit set, so they are negative, which is why callers
        /// test for &gt;= 0 rather than == S_OK.
        /// </summary>
        internal enum HResult : int
        {
            S_OK = 0
        }

        /// <summary>
        /// This is a value, not a key: stored under MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE, it limits
        /// enumeration to video capture sources.
        /// </summary>
        internal static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID = new Guid("8ac3587a-4ae7-42d8-99e0-0a6013eef90f");

        internal static class MFAttributesCLSID
        {
            /// <summary>
            /// These are attribute keys. SOURCE_TYPE selects what the enumeration filter matches,
            /// and the other two are read from each returned IMFActivate.
            /// </summary>
            internal static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE = new Guid("c60ac5fe-252a-478f-a0ef-bc8fa5f7cad3");
            internal static readonly Guid MF_DEVSOURCE_ATTRIBUTE_FRIENDLY_NAME = new Guid("60d0e559-52f8-4fa2-bbce-acdb34a8ec01");
            internal static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_SYMBOLIC_LINK = new Guid("58f0aad8-22bf-4f8a-bb3d-d2c4978c6e2f");
        }

        /// <summary>
        /// ExactSpelling makes the loader look up the export under this exact name, with no A or W
        /// suffix. cInitialSize only sizes the store when it is created.
        /// </summary>
        [DllImport("mfplat.dll", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        internal static extern HResult MFCreateAttributes(out IMFAttributes ppMFAttributes, int cInitialSize);

        /// <summary>
        /// SizeParamIndex = 2 makes the marshaler take the array length from pcSourceActivate, so
        /// with no cameras the result is an empty array. Each returned IMFActivate carries a COM
        /// reference that has to be released; MDMVideoDevice.Dispose does this for the ones it
        /// wraps.
        /// </summary>
        [DllImport("mf.dll", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        internal static extern HResult MFEnumDeviceSources(IMFAttributes pAttributes,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface, SizeParamIndex = 2)] out IMFActivate[] pppSourceActivate,
            out int pcSourceActivate);

        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2cd2d921-c447-44a7-a13c-4adabfc247e3")]
        internal interface IMFAttributes
        {
            [PreserveSig] HResult GetItem([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr pValue);
            [PreserveSig] HResult GetItemType([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out int pType);
            [PreserveSig] HResult CompareItem([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr value, out bool pbResult);
            [PreserveSig] HResult Compare(IMFAttributes pTheirs, int matchType, out bool pbResult);
            [PreserveSig] HResult GetUINT32([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out int punValue);
            [PreserveSig] HResult GetUINT64([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out long punValue);
            [PreserveSig] HResult GetDouble([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out double pfValue);
            [PreserveSig] HResult GetGUID([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out Guid pguidValue);
            [PreserveSig] HResult GetStringLength([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out int pcchLength);
            [PreserveSig] HResult GetString([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr pwszValue, int cchBufSize, out int pcchLength);
            /// <summary>
            /// The native side allocates the string. The marshaler copies it into a managed string
            /// and frees the buffer, and pcchLength does not count the terminating null.
            /// </summary>
            [PreserveSig] HResult GetAllocatedString([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [MarshalAs(UnmanagedType.LPWStr)] out string ppwszValue, out int pcchLength);
            [PreserveSig] HResult GetBlobSize([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out int pcbBlobSize);
            [PreserveSig] HResult GetBlob([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr pBuf, int cbBufSize, out int pcbBlobSize);
            /// <summary>
            /// Unlike the string form, the blob comes back as a raw pointer, so the caller owns
            /// that memory and must free it with CoTaskMemFree.
            /// </summary>
            [PreserveSig] HResult GetAllocatedBlob([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out IntPtr ip, out int pcbSize);
            [PreserveSig] HResult GetUnknown([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppv);
            [PreserveSig] HResult SetItem([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr value);
            [PreserveSig] HResult DeleteItem([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey);
            [PreserveSig] HResult DeleteAllItems();
            [PreserveSig] HResult SetUINT32([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, int unValue);
            [PreserveSig] HResult SetUINT64([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, long unValue);
            [PreserveSig] HResult SetDouble([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, double fValue);
            /// <summary>
            /// Declarations stop at SetGUID. A new slot can only go after this one, because
            /// removing or moving any line shifts every later vtable slot.
            /// </summary>
            [PreserveSig] HResult SetGUID([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [In, MarshalAs(UnmanagedType.LPStruct)] Guid guidValue);
        }

        /// <summary>
        /// Declares the IMFAttributes slots it inherits, up to the one that is read.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7FEE9E9A-4A89-47a6-899C-B6A53A70FB67")]
        internal interface IMFActivate
        {
            [PreserveSig] HResult GetItem([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr pValue);
            [PreserveSig] HResult GetItemType([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out int pType);
            [PreserveSig] HResult CompareItem([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr value, out bool pbResult);
            [PreserveSig] HResult Compare(IMFAttributes pTheirs, int matchType, out bool pbResult);
            [PreserveSig] HResult GetUINT32([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out int punValue);
            [PreserveSig] HResult GetUINT64([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out long punValue);
            [PreserveSig] HResult GetDouble([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out double pfValue);
            [PreserveSig] HResult GetGUID([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out Guid pguidValue);
            [PreserveSig] HResult GetStringLength([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, out int pcchLength);
            [PreserveSig] HResult GetString([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, IntPtr pwszValue, int cchBufSize, out int pcchLength);
            /// <summary>
            /// This is the last slot declared and the one MDMVideoDevice calls. Its position must
            /// equal its position in IMFAttributes.
            /// </summary>
            [PreserveSig] HResult GetAllocatedString([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [MarshalAs(UnmanagedType.LPWStr)] out string ppwszValue, out int pcchLength);
        }
    }
}
