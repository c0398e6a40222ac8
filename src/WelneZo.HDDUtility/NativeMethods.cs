/*
 * Declares the native functions this program calls: the printer driver access DLL (forwarded by
 * DriverAccessWrapper) and the spooler's EnumPrintersW, with the PRINTER_INFO_2 layout it returns,
 * plus constants for job-operation return codes. Declarations with string parameters use
 * CharSet.Unicode, so strings travel as UTF-16. Each bool return uses default marshalling, which
 * reads a 4-byte Win32 BOOL. PrinterListViewModel reads the spooler structures straight out of an
 * unmanaged buffer, so the field layout below must mirror the native one.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// ネイティブ関数の宣言
    /// (プリンタドライバのアクセスDLL と Windows の印刷スプーラ)
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// ドライバアクセスDLL
        /// </summary>
        internal static class DriverAccessDll
        {
            /// <summary>DLL名</summary>
            private const string DLL_NAME = "LFPDriverAccess.dll";

            /// <summary>
            /// CharSet.Unicode makes printerName marshal as a wide string; the handle is written
            /// back through out.
            /// </summary>
            [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
            internal static extern bool CreatePrinterObject(string printerName, out IntPtr handle);

            [DllImport(DLL_NAME)]
            internal static extern bool DeletePrinterObject(ref IntPtr handle);

            [DllImport(DLL_NAME)]
            internal static extern bool GetPrinterInformation(ref IntPtr handle, ref PrinterStatusStruct status);

            /// <summary>
            /// The delegates are passed as function pointers that stay valid for the duration of
            /// the call; any later use from native code needs the caller to keep them alive.
            /// </summary>
            [DllImport(DLL_NAME)]
            internal static extern int EnumJobsInQueue(ref IntPtr handle, CallBackEnumJobs callback, ushort maxJobs, CallBackIsCancelFunc isCancel);

            [DllImport(DLL_NAME)]
            internal static extern int EnumJobsInHDD(ref IntPtr handle, CallBackEnumJobs callback, ushort maxJobs, CallBackIsCancelFunc isCancel);

            [DllImport(DLL_NAME)]
            internal static extern int EnumHistoryOfJobs(ref IntPtr handle, CallBackEnumJobs callback, ushort maxJobs, CallBackIsCancelFunc isCancel);

            [DllImport(DLL_NAME)]
            internal static extern int GetJobInAllByJobID(ref IntPtr handle, CallBackEnumJobs callback, uint jobId);

            /// <summary>
            /// userName is this function's only string, and CharSet.Unicode is what makes it
            /// UTF-16.
            /// </summary>
            [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
            internal static extern int PrintJob(ref IntPtr handle, uint jobId, ushort copies, string userName);

            [DllImport(DLL_NAME)]
            internal static extern int MoveToFirstJob(ref IntPtr handle, uint jobId);

            [DllImport(DLL_NAME)]
            internal static extern int DeleteJob(ref IntPtr handle, uint jobId);

            [DllImport(DLL_NAME)]
            internal static extern int HoldJob(ref IntPtr handle, uint jobId);

            [DllImport(DLL_NAME)]
            internal static extern int HoldCancelJob(ref IntPtr handle, uint jobId);

            [DllImport(DLL_NAME)]
            internal static extern int CancelJob(ref IntPtr handle, uint jobId);

            /// <summary>
            /// The StringBuilder marshals as a writable buffer of its capacity, and the text
            /// written there is copied back after the call.
            /// </summary>
            [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
            internal static extern bool GetSTMPath(string printerName, StringBuilder path, uint capacity);

            [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
            internal static extern bool LaunchSTM(string printerName);

            [DllImport(DLL_NAME)]
            internal static extern bool IsCanGetIPAdrress(ref IntPtr handle);

            /// <summary>
            /// [Out] marks the array as written by native code, so its contents are visible to the
            /// caller after the call.
            /// </summary>
            [DllImport(DLL_NAME)]
            internal static extern bool GetIPAdrressByteArray(ref IntPtr handle, [Out] byte[] address, int length);

            [DllImport(DLL_NAME)]
            internal static extern bool GetPrinterTime(ref IntPtr handle, [Out] byte[] time, int length);

            [DllImport(DLL_NAME)]
            internal static extern bool GetMediaInformation(ref IntPtr handle, ref MediaInformationStruct media);

            [DllImport(DLL_NAME)]
            internal static extern bool SendWakeupCommand(ref IntPtr handle);

            [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
            internal static extern bool GetMediaNameFromMediaInfo(string printerName, string mediaInfo, StringBuilder mediaName, uint capacity);
        }

        /// <summary>
        /// Windows の印刷スプーラ
        /// </summary>
        internal static class Spooler
        {
            /// <summary>
            /// These are winspool flag values; OR-ing them lists both local printers and printer
            /// connections.
            /// </summary>
            public const uint PRINTER_ENUM_LOCAL = 0x00000002;
            public const uint PRINTER_ENUM_CONNECTIONS = 0x00000004;

            /// <summary>
            /// Sequential layout matches the native PRINTER_INFO_2W field order; reordering or
            /// retyping any field shifts the offsets, and every later field would be read from the
            /// wrong place.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            internal struct PRINTER_INFO_2
            {
                public string pServerName;
                public string pPrinterName;
                public string pShareName;
                public string pPortName;
                public string pDriverName;
                public string pComment;
                public string pLocation;
                /// <summary>
                /// pDevMode and pSecurityDescriptor stay raw pointers into the enumeration buffer
                /// and lose meaning once that buffer is freed.
                /// </summary>
                public IntPtr pDevMode;
                public string pSepFile;
                public string pPrintProcessor;
                public string pDatatype;
                public string pParameters;
                public IntPtr pSecurityDescriptor;
                public uint Attributes;
                public uint Priority;
                public uint DefaultPriority;
                public uint StartTime;
                public uint UntilTime;
                public uint Status;
                public uint cJobs;
                public uint AveragePPM;
            }

            /// <summary>
            /// The first call with a zero-sized buffer reports the required size in needed;
            /// SetLastError lets Marshal.GetLastWin32Error retrieve the failure reason.
            /// </summary>
            [DllImport("winspool.drv", CharSet = CharSet.Unicode, EntryPoint = "EnumPrintersW", SetLastError = true)]
            internal static extern bool EnumPrinters(uint flags, string name, uint level, IntPtr printerEnum, uint bufferSize, out uint needed, out uint returned);
        }
    }
}

namespace WelneZo.HDDUtility.FujiXeroxDDSDK
{
    /// <summary>
    /// ジョブ操作・ジョブ取得の戻り値
    /// </summary>
    internal static class CommandReturnCodes
    {
        /// <summary>成功</summary>
        public const int CMDRC_NONE = 0;
        /// <summary>プリンタとの通信エラー</summary>
        public const int CMDRC_ERROR = -1;
        /// <summary>ジョブが受け付けられなかった</summary>
        public const int CMDRC_JOBBLOCK = -2;
    }
}
