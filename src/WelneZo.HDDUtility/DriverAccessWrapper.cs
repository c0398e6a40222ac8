/*
 * Wraps each native entry point of the printer driver access DLL in an instance method of the same
 * name and parameters, forwarding the arguments and returning the native result unchanged, so
 * callers work through an object instead of the static declarations in NativeMethods. A printer
 * handle comes from CreatePrinterObject, is passed by reference to every handle-taking method, and
 * is released only through DeletePrinterObject, because Dispose releases nothing. Methods that
 * fill text or bytes take a caller-allocated StringBuilder or array together with its size. Job
 * methods return int codes, and CommandReturnCodes names three of them.
 */
using System;
using System.Text;
using Dll = WelneZo.HDDUtility.NativeMethods.DriverAccessDll;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// プリンタドライバのアクセスDLLを呼び出すラッパー
    /// </summary>
    internal class DriverAccessWrapper : IDisposable
    {
        /// <summary>
        /// The handle written here is the one every handle-taking method below expects, and it must
        /// later go to DeletePrinterObject, since disposing this wrapper does not release it.
        /// </summary>
        public bool CreatePrinterObject(string printerName, out IntPtr handle)
        {
            return Dll.CreatePrinterObject(printerName, out handle);
        }

        /// <summary>
        /// Passed by reference, so the native side can rewrite the caller's handle variable.
        /// </summary>
        public bool DeletePrinterObject(ref IntPtr handle)
        {
            return Dll.DeletePrinterObject(ref handle);
        }

        public bool GetPrinterInformation(ref IntPtr handle, ref PrinterStatusStruct status)
        {
            return Dll.GetPrinterInformation(ref handle, ref status);
        }

        /// <summary>
        /// The native side reports jobs through callback and is also given isCancel, with maxJobs
        /// as the job limit; the delegates reach unmanaged code as function pointers, so the caller
        /// must keep them referenced for as long as native code may call them.
        /// </summary>
        public int EnumJobsInQueue(ref IntPtr handle, CallBackEnumJobs callback, ushort maxJobs, CallBackIsCancelFunc isCancel)
        {
            return Dll.EnumJobsInQueue(ref handle, callback, maxJobs, isCancel);
        }

        /// <summary>
        /// Same calling pattern and delegate lifetime rule as EnumJobsInQueue.
        /// </summary>
        public int EnumJobsInHDD(ref IntPtr handle, CallBackEnumJobs callback, ushort maxJobs, CallBackIsCancelFunc isCancel)
        {
            return Dll.EnumJobsInHDD(ref handle, callback, maxJobs, isCancel);
        }

        /// <summary>
        /// Same calling pattern and delegate lifetime rule as EnumJobsInQueue.
        /// </summary>
        public int EnumHistoryOfJobs(ref IntPtr handle, CallBackEnumJobs callback, ushort maxJobs, CallBackIsCancelFunc isCancel)
        {
            return Dll.EnumHistoryOfJobs(ref handle, callback, maxJobs, isCancel);
        }

        /// <summary>
        /// Selects a single job by jobId and delivers it through callback; unlike the Enum methods
        /// it takes no job limit and no cancel delegate.
        /// </summary>
        public int GetJobInAllByJobID(ref IntPtr handle, CallBackEnumJobs callback, uint jobId)
        {
            return Dll.GetJobInAllByJobID(ref handle, callback, jobId);
        }

        public int PrintJob(ref IntPtr handle, uint jobId, ushort copies, string userName)
        {
            return Dll.PrintJob(ref handle, jobId, copies, userName);
        }

        public int MoveToFirstJob(ref IntPtr handle, uint jobId)
        {
            return Dll.MoveToFirstJob(ref handle, jobId);
        }

        public int DeleteJob(ref IntPtr handle, uint jobId)
        {
            return Dll.DeleteJob(ref handle, jobId);
        }

        public int HoldJob(ref IntPtr handle, uint jobId)
        {
            return Dll.HoldJob(ref handle, jobId);
        }

        public int HoldCancelJob(ref IntPtr handle, uint jobId)
        {
            return Dll.HoldCancelJob(ref handle, jobId);
        }

        public int CancelJob(ref IntPtr handle, uint jobId)
        {
            return Dll.CancelJob(ref handle, jobId);
        }

        /// <summary>
        /// capacity should match the StringBuilder's capacity, because it is the only size the
        /// native side receives for the buffer.
        /// </summary>
        public bool GetSTMPath(string printerName, StringBuilder path, uint capacity)
        {
            return Dll.GetSTMPath(printerName, path, capacity);
        }

        public bool LaunchSTM(string printerName)
        {
            return Dll.LaunchSTM(printerName);
        }

        public bool IsCanGetIPAdrress(ref IntPtr handle)
        {
            return Dll.IsCanGetIPAdrress(ref handle);
        }

        /// <summary>
        /// The array is filled in place by the native side, and length should be the array's
        /// length.
        /// </summary>
        public bool GetIPAdrressByteArray(ref IntPtr handle, byte[] address, int length)
        {
            return Dll.GetIPAdrressByteArray(ref handle, address, length);
        }

        /// <summary>
        /// Same buffer rule as GetIPAdrressByteArray: time is filled in place and length should be
        /// its length.
        /// </summary>
        public bool GetPrinterTime(ref IntPtr handle, byte[] time, int length)
        {
            return Dll.GetPrinterTime(ref handle, time, length);
        }

        public bool GetMediaInformation(ref IntPtr handle, ref MediaInformationStruct media)
        {
            return Dll.GetMediaInformation(ref handle, ref media);
        }

        public bool SendWakeupCommand(ref IntPtr handle)
        {
            return Dll.SendWakeupCommand(ref handle);
        }

        /// <summary>
        /// As with GetSTMPath, mediaName is written by the native side and capacity tells it the
        /// buffer size.
        /// </summary>
        public bool GetMediaNameFromMediaInfo(string printerName, string mediaInfo, StringBuilder mediaName, uint capacity)
        {
            return Dll.GetMediaNameFromMediaInfo(printerName, mediaInfo, mediaName, capacity);
        }

        /// <summary>
        /// 解放するものはない (プリンタのオブジェクトは DeletePrinterObject で解放する)
        /// </summary>
        public void Dispose()
        {
        }
    }
}
