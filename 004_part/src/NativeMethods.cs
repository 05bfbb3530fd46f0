/*
 * Declares the kernel32 CreateFile and CloseHandle imports. CreateFile returns a SafeFileHandle
 * that closes itself, and SetLastError keeps the Win32 error code for Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

internal sealed class NativeMethods 
{
	[DllImport("kernel32.dll", EntryPoint="CreateFile", CharSet=CharSet.Auto, SetLastError=true)]
	internal static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, uint shareMode, System.IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, System.IntPtr templateFile);

	[DllImport("kernel32.dll", EntryPoint="CloseHandle", SetLastError=true)]
	internal static extern bool CloseHandle(System.IntPtr handle);
}
