using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

/// <summary>
/// Win32 imports; SetLastError lets callers read the native error after a failed call.
/// </summary>
internal sealed class NativeMethods 
{
	[DllImport("kernel32.dll", EntryPoint="CreateFile", CharSet=CharSet.Auto, SetLastError=true)]
	internal static extern SafeFileHandle CreateFile(string p0, uint p1, uint p2, System.IntPtr p3, uint p4, uint p5, System.IntPtr p6);

	[DllImport("kernel32.dll", EntryPoint="CloseHandle", SetLastError=true)]
	internal static extern bool CloseHandle(System.IntPtr p0);
}
