/*
 * P/Invoke declarations for finding HID device interfaces with SetupAPI and reading their USB
 * strings through hid.dll. The info set from SetupDiGetClassDevs is the handle the enumeration and
 * property calls take. SetupDiDestroyDeviceInfoList releases it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

/// <summary>
/// SetupAPI and hid.dll imports for the device scan.
/// </summary>
internal static class NativeMethods2
{
	/// <summary>
	/// SP_DEVINFO_DATA; cbSize must hold the marshalled size.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct DeviceInterfaceData
	{
		/// <summary>
		/// Set to Marshal.SizeOf of this struct before each call, or the call fails.
		/// </summary>
		public int cbSize;
		public Guid ClassGuid;
		/// <summary>
		/// Devnode handle of the device in this info set.
		/// </summary>
		public int DevInst;
		public IntPtr Reserved;
	}

	/// <summary>
	/// SP_DEVICE_INTERFACE_DATA; cbSize must hold the marshalled size.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct InterfaceData
	{
		/// <summary>
		/// Set to Marshal.SizeOf of this struct before each call, as with the other cbSize.
		/// </summary>
		public int cbSize;
		public Guid InterfaceClassGuid;
		public int Flags;
		public IntPtr Reserved;
	}

	/// <summary>
	/// This overload takes the class as an int, so a caller can pass zero instead of a GUID
	/// reference.
	/// </summary>
	[DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
	internal static extern IntPtr SetupDiGetClassDevs(int classGuid, string enumerator, IntPtr parent, int flags);

	/// <summary>
	/// This overload filters the info set to one class or interface GUID, such as the one
	/// HidD_GetHidGuid returns.
	/// </summary>
	[DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
	internal static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, string enumerator, IntPtr parent, int flags);

	/// <summary>
	/// Indexes count up from zero; the call returns false once the index passes the last device.
	/// </summary>
	[DllImport("setupapi.dll", SetLastError = true)]
	internal static extern bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref DeviceInterfaceData deviceInfoData);

	/// <summary>
	/// With a zero-size buffer this fails but fills requiredSize, so a caller can allocate and call
	/// again.
	/// </summary>
	[DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
	internal static extern bool SetupDiGetDeviceRegistryProperty(IntPtr deviceInfoSet, ref DeviceInterfaceData deviceInfoData, int property, ref int propertyRegDataType, IntPtr propertyBuffer, int propertyBufferSize, ref int requiredSize);

	[DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
	internal static extern bool SetupDiGetDeviceInstanceId(IntPtr deviceInfoSet, ref DeviceInterfaceData deviceInfoData, StringBuilder deviceInstanceId, int deviceInstanceIdSize, out int requiredSize);

	/// <summary>
	/// Enumerates interfaces of the given class by memberIndex from zero until it returns false.
	/// </summary>
	[DllImport("setupapi.dll", SetLastError = true)]
	internal static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, IntPtr deviceInfoData, ref Guid interfaceClassGuid, int memberIndex, ref InterfaceData deviceInterfaceData);

	/// <summary>
	/// The detail buffer is SP_DEVICE_INTERFACE_DETAIL_DATA: its cbSize, then the path.
	/// </summary>
	[DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
	internal static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref InterfaceData deviceInterfaceData, IntPtr deviceInterfaceDetailData, int deviceInterfaceDetailDataSize, ref int requiredSize, IntPtr deviceInfoData);

	/// <summary>
	/// Frees an info set returned by SetupDiGetClassDevs; each set needs this once.
	/// </summary>
	[DllImport("setupapi.dll", SetLastError = true)]
	internal static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

	/// <summary>
	/// Returns 258 (WAIT_TIMEOUT) while device installations are still pending.
	/// </summary>
	[DllImport("setupapi.dll", EntryPoint = "CMP_WaitNoPendingInstallEvents")]
	internal static extern int WaitForChange(int timeout);

	/// <summary>
	/// Fills in the interface class GUID of HID devices.
	/// </summary>
	[DllImport("hid.dll")]
	internal static extern void HidD_GetHidGuid(ref Guid hidGuid);

	/// <summary>
	/// bufferLength is in bytes, not characters. The handle is one opened on a device path.
	/// </summary>
	[DllImport("hid.dll", CharSet = CharSet.Unicode)]
	internal static extern bool HidD_GetProductString(SafeFileHandle hidDeviceObject, StringBuilder buffer, int bufferLength);

	[DllImport("hid.dll", CharSet = CharSet.Unicode)]
	internal static extern bool HidD_GetManufacturerString(SafeFileHandle hidDeviceObject, StringBuilder buffer, int bufferLength);

	[DllImport("hid.dll", CharSet = CharSet.Unicode)]
	internal static extern bool HidD_GetSerialNumberString(SafeFileHandle hidDeviceObject, StringBuilder buffer, int bufferLength);
}
