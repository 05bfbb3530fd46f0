/*
 * Declares the hid.dll and kernel32 entry points and the structures they exchange, with layouts
 * that match the Windows HID structures field for field. A caller opens a device path with
 * CreateFile, which returns a SafeFileHandle, and then queries it with the HidD_ calls.
 * HidD_GetPreparsedData yields an unmanaged block that the HidP_ parsing calls read and that must
 * be released with HidD_FreePreparsedData. Every HidP_ call except HidP_GetCaps returns an int
 * status code. Every HidD_ call returns a bool, and because SetLastError is true the error can be
 * read with Marshal.GetLastWin32Error.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;

    internal sealed class HidNative {

        /// <summary>
        /// The caller must set attributes.size to Marshal.SizeOf of the struct before the call, as
        /// ReadEntry does.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_GetAttributes(SafeFileHandle hidDeviceObject, ref HidAttributes attributes);

        /// <summary>
        /// The buffer is unmanaged memory that the caller allocates and frees; bufferLength is its
        /// size in bytes.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_GetIndexedString(SafeFileHandle hidDeviceObject, UInt32 index, System.IntPtr buffer, UInt32 bufferLength);

        /// <summary>
        /// The returned pointer is owned by the caller until it is passed to
        /// HidD_FreePreparsedData.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_GetPreparsedData(SafeFileHandle hidDeviceObject,
           out IntPtr preparsedData);

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidD_FreePreparsedData(IntPtr preparsedData);

        /// <summary>
        /// Reads only the preparsed data, not the device, so it can run after the handle has
        /// closed, as long as the data is not yet freed.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern bool HidP_GetCaps(IntPtr preparsedData, out HidCaps capabilities);

        /// <summary>
        /// The length is both input and output: on input it is the array's capacity, and on output
        /// the number of entries filled.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_GetButtonCaps(PreparsedDataHandle ReportType,
                                                      [In][Out] ButtonCaps[] ButtonCaps, ref System.Int16 ButtonCapsArrayLength, IntPtr PreparsedData);

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_GetValueCaps(PreparsedDataHandle ReportType,
                                                     [In][Out] ValueCaps[] ValueCaps, ref System.Int16 ValueCapsArrayLength, IntPtr PreparsedData);

        /// <summary>
        /// UsageList is passed by reference to its first UInt16, and UsageLength gives the number
        /// of usages to set in Report.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_SetUsages(PreparsedDataHandle ReportType, UInt16 UsagePage,
                                                  Int16 LinkCollection,
                                                  ref UInt16 UsageList, ref Int32 UsageLength, IntPtr PreparsedData, [MarshalAs(UnmanagedType.LPArray)]
                                                  Byte[] Report, int ReportLength);

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_UnsetUsages(PreparsedDataHandle ReportType, UInt16 UsagePage,
                                                    Int16 LinkCollection,
                                                    ref UInt16 UsageList, ref Int32 UsageLength, IntPtr PreparsedData, [MarshalAs(UnmanagedType.LPArray)]
                                                    Byte[] Report, int ReportLength);

        /// <summary>
        /// UsageValue is marked In and Out, so the value bytes are copied back into the caller's
        /// array.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_GetUsageValueArray(PreparsedDataHandle ReportType, UInt16 UsagePage,
                                                            Int16 LinkCollection, UInt16 Usage, [In][Out] [MarshalAs(UnmanagedType.LPArray)]
                                                            Byte[] UsageValue, Int16 UsageValueByteLength, IntPtr PreparsedData, [MarshalAs(UnmanagedType.LPArray)]
                                                            Byte[] Report,
                                                            Int32 ReportLength);

        /// <summary>
        /// Report is marked In and Out, so the bytes written into the report come back to the
        /// caller's array.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_SetUsageValueArray(PreparsedDataHandle ReportType, UInt16 UsagePage,
                                                   Int16 LinkCollection, UInt16 Usage, [MarshalAs(UnmanagedType.LPArray)]
                                                   Byte[] UsageValue, Int16 UsageValueByteLength, IntPtr PreparsedData, [In][Out] [MarshalAs(UnmanagedType.LPArray)]
                                                   Byte[] Report,
                                                   Int32 ReportLength);

        /// <summary>
        /// ButtonList receives UsageAndPage entries; UsageLength goes in as the array's capacity
        /// and comes back as the count found.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern int HidP_GetUsagesEx(PreparsedDataHandle ReportType,
                                                    Int16 LinkCollection, [In][Out]UsageAndPage[] ButtonList, ref Int32 UsageLength, IntPtr PreparsedData, [MarshalAs(UnmanagedType.LPArray)]
                                                     Byte[] Report, int ReportLength);

        /// <summary>
        /// The first byte of the buffer carries the report id; the rest receives the feature report
        /// data.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern Boolean HidD_GetFeature(SafeFileHandle hidDeviceObject,
                                                       [MarshalAs(UnmanagedType.LPArray)] Byte[] inputBuffer, Int32 bufferLength);

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern Boolean HidD_SetFeature(SafeFileHandle hidDeviceObject,
                                                        [MarshalAs(UnmanagedType.LPArray)] Byte[] inputBuffer, Int32 bufferLength);

        /// <summary>
        /// CharSet.Auto selects the wide-character CreateFile; a failed open returns a handle whose
        /// IsInvalid is true.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern SafeFileHandle CreateFile(String fileName, UInt32 fileAccess,
                    UInt32 fileShareMode, IntPtr securityAttributes, UInt32 creationDisposition,
                    UInt32 flags, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern Boolean CloseHandle(SafeFileHandle hidDeviceObject);

        /// <summary>
        /// A 32-bit size followed by three 16-bit fields, matching HIDD_ATTRIBUTES in sequential
        /// layout.
        /// </summary>
        internal struct HidAttributes {
            public Int32 size;
            public Int16 vendorId;
            public Int16 productId;
            public Int16 versionNumber;
        };

        /// <summary>
        /// The 17 reserved UInt16 values sit between the report lengths and the counts; changing
        /// SizeConst would shift every count field after them.
        /// </summary>
        internal struct HidCaps {
            public UInt16 usage;
            public UInt16 usagePage;
            public UInt16 inputReportByteLength;
            public UInt16 outputReportByteLength;
            public UInt16 featureReportByteLength;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 17)]
            public UInt16[] reserved;
            public UInt16 numberLinkCollectionNodes;
            public UInt16 numberInputButtonCaps;
            public UInt16 numberInputValueCaps;
            public UInt16 numberInputDataIndices;
            public UInt16 numberOutputButtonCaps;
            public UInt16 numberOutputValueCaps;
            public UInt16 numberOutputDataIndices;
            public UInt16 numberFeatureButtonCaps;
            public UInt16 numberFeatureValueCaps;
            public UInt16 numberFeatureDataIndices;
        }

        /// <summary>
        /// Eight UInt16 values make 16 bytes, the same size as NotRangeData, since the two overlay
        /// each other at offset 56.
        /// </summary>
        public struct UsageRange {
            public UInt16 usageMin;
            public UInt16 usageMax;
            public UInt16 stringMin;
            public UInt16 stringMax;
            public UInt16 designatorMin;
            public UInt16 designatorMax;
            public UInt16 dataIndexMin;
            public UInt16 dataIndexMax;
        }

        /// <summary>
        /// Explicit offsets mirror the native button caps: the ten reserved Int32 values fill bytes
        /// 16 to 55, and range and notRange share offset 56, so only the one that isRange selects
        /// holds meaningful data.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct ButtonCaps {

            [FieldOffset(0)]
            public UInt16 usagePage;
            [FieldOffset(2)]
            public Byte reportId;
            [FieldOffset(3)]
            [MarshalAs(UnmanagedType.U1)]
            public bool isAlias;
            [FieldOffset(4)]
            public UInt16 bitField;
            [FieldOffset(6)]
            public UInt16 linkCollection;
            [FieldOffset(8)]
            public UInt16 linkUsage;
            [FieldOffset(10)]
            public UInt16 linkUsagePage;
            [FieldOffset(12)]
            [MarshalAs(UnmanagedType.U1)]
            public bool isRange;
            [FieldOffset(13)]
            [MarshalAs(UnmanagedType.U1)]
            public bool isStringRange;
            [FieldOffset(14)]
            [MarshalAs(UnmanagedType.U1)]
            public bool isDesignatorRange;
            [FieldOffset(15)]
            [MarshalAs(UnmanagedType.U1)]
            public bool isAbsolute;
            [FieldOffset(16)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public Int32[] reserved;
            [FieldOffset(56)]
            public UsageRange range;
            [FieldOffset(56)]
            public NotRangeData notRange;
        }

        /// <summary>
        /// Each single value is followed by a reserved UInt16 so it lines up with the min field of
        /// UsageRange: usage over usageMin, stringIndex over stringMin, and so on.
        /// </summary>
        public struct NotRangeData {
            public UInt16 usage;
            public UInt16 reserved1;
            public UInt16 stringIndex;
            public UInt16 reserved2;
            public UInt16 designatorIndex;
            public UInt16 reserved3;
            public UInt16 dataIndex;
            public UInt16 reserved4;
        }

        /// <summary>
        /// Same layout as ButtonCaps up to byte 15. The bools are marshaled as one byte each, bytes
        /// 18 to 55 hold bit size, report count, reserved space and the logical and physical
        /// limits, and the range union again starts at 56.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct ValueCaps {
            [FieldOffset(0)]
            public UInt16 usagePage;
            [FieldOffset(2)]
            public Byte reportId;
            [FieldOffset(3)]
            [MarshalAs(UnmanagedType.I1)]
            public bool isAlias;
            [FieldOffset(4)]
            public UInt16 bitField;
            [FieldOffset(6)]
            public UInt16 linkCollection;
            [FieldOffset(8)]
            public UInt16 linkUsage;
            [FieldOffset(10)]
            public UInt16 linkUsagePage;
            [FieldOffset(12)]
            [MarshalAs(UnmanagedType.I1)]
            public bool isRange;
            [FieldOffset(13)]
            [MarshalAs(UnmanagedType.I1)]
            public bool isStringRange;
            [FieldOffset(14)]
            [MarshalAs(UnmanagedType.I1)]
            public bool isDesignatorRange;
            [FieldOffset(15)]
            [MarshalAs(UnmanagedType.I1)]
            public bool isAbsolute;
            [FieldOffset(16)]
            [MarshalAs(UnmanagedType.I1)]
            public bool hasNull;
            [FieldOffset(17)]
            public Char reserved1;
            [FieldOffset(18)]
            public UInt16 bitSize;
            [FieldOffset(20)]
            public UInt16 reportCount;
            [FieldOffset(22)]
            public Int16 reserved2;
            [FieldOffset(24)]
            public Int16 reserved3;
            [FieldOffset(26)]
            public Int16 reserved4;
            [FieldOffset(28)]
            public Int16 reserved5;
            [FieldOffset(30)]
            public Int16 reserved6;
            [FieldOffset(32)]
            public UInt32 reserved7;
            [FieldOffset(36)]
            public UInt32 reserved8;
            [FieldOffset(40)]
            public Int32 logicalMin;
            [FieldOffset(44)]
            public Int32 logicalMax;
            [FieldOffset(48)]
            public Int32 physicalMin;
            [FieldOffset(52)]
            public Int32 physicalMax;
            [FieldOffset(56)]
            public UsageRange range;
            [FieldOffset(56)]
            public NotRangeData notRange;
        }

        /// <summary>
        /// Element type of the ButtonList that HidP_GetUsagesEx fills.
        /// </summary>
        public struct UsageAndPage {
            public UInt16 usagePage;
            public UInt16 usage;
        }

        /// <summary>
        /// Passed as the report-type argument of the HidP_ calls, with Input, Output and Feature as
        /// 0, 1 and 2.
        /// </summary>
        public enum PreparsedDataHandle {
            Input,
            Output,
            Feature
        }

    }
