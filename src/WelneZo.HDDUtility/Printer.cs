/*
 * Wraps one printer, opened through DriverAccessWrapper by its friendly name, and forwards job,
 * status, media, clock, address and utility requests to the driver using the native handle created
 * in the constructor. When the weak event manager delivers an event, ReceiveWeakEvent polls the
 * printer status. That poll raises the UpdatePrinterStatusEventArgs event to handlers subscribed
 * through the IHaveEventHandler interface, and then the cached cartridge codes and IP address are
 * refreshed. Dispose deletes the handle and the wrapper under _disposeLockObject, the same lock
 * the status, media and wake-up calls take. After that the wrapper is null, and most methods
 * return failure values such as -1, false, an empty string or null.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows;

using WelneZo.HDDUtility.Properties;
using System.Linq;
using System.Globalization;


namespace WelneZo.HDDUtility
{
    /// <summary>
    /// Printer クラス
    /// プリンタ本体のオブジェクト
    /// </summary>
    /// <typeparam name="TSource"></typeparam>
    /// <typeparam name="TEventArgs"></typeparam>
    internal class Printer<TSource, TEventArgs>
        : AbstractWeakEventListener<TSource, TEventArgs>,
        IHaveEventHandler<UpdatePrinterStatusEventArgs>
        where TSource : class, IHaveEventHandler<TEventArgs> where TEventArgs : EventArgs
    {
        #region member variables

        /// <summary>Driver access wrapper object.</summary>
        private DriverAccessWrapper _drvAccDllWrap;

        /// <summary>printer object handler</summary>
        private IntPtr _printerObjHandle = IntPtr.Zero;

        /// <summary>User Friendry name.</summary>
        private string _userFriendryName;

        /// <summary>Device driver name.</summary>
        private string _driverName;

        /// <summary>whether disposed or not.</summary>
        private bool _disposed;

        /// <summary>lock object released resource</summary>
        private object _disposeLockObject = new object();

        /// <summary>lock object Printer IP getter/setter</summary>
        private object _printerIPSetGetLookObject = new object();

        /// <summary>printer IP adress</summary>
        private string _printerIPAdress;

        /// <summary>Get status event.</summary>
        private event EventHandler<UpdatePrinterStatusEventArgs> _getStatusEvent
            = (sender, e) => { };

        /// <summary>List containing Cartridge Code.</summary>
        private List<ushort> _cartridgeCodeList = new List<ushort>();

        /// <summary>lock object Cartridge Code List getter</summary>
        private object _cartridgeCodeListGetLookObject = new object();

        #endregion

        #region constructors

        /// <summary>
        /// contructor
        /// <param name="printername">printer name (user friendry name)</param>
        /// <param name="drivername">driver name</param>
        /// </summary>
        public Printer(string printername, string drivername, TSource source) : base(source)
        {
            // The names are stored before the driver call; later driver calls such as GetSTMPath
            // and LaunchSTM identify the printer by UserFriendryName rather than by the handle.
            _userFriendryName = printername;
            _driverName = drivername;
            _drvAccDllWrap = new DriverAccessWrapper();
            // If the driver cannot create the printer object, the half-built instance is disposed
            // at once. That releases the wrapper and unregisters the listener through the base
            // Dispose, and the caller receives FileNotFoundException instead of an object.
            if (!_drvAccDllWrap.CreatePrinterObject(printername, out _printerObjHandle))
            {
                Dispose();
                throw new FileNotFoundException();
            }
        }

        #endregion

        #region public methods

        #region asynchronous method

        /// <summary>
        /// Get printer status.
        /// </summary>
        /// <param name="pss">struct containing printer status</param>
        public void GetPrinterInformation(ref PrinterStatusStruct pss)
        {
            // Stays empty on failure; the event is raised with this list either way, so
            // subscribers always get a non-null warning collection.
            List<int> warnningCodeLst = new List<int>();
            UpdatePrinterStatusEventArgs eventArgs = null;

            bool isSuccess = false;
            // The lock keeps Dispose from releasing the wrapper and handle between the null check
            // and the driver call.
            lock (_disposeLockObject)
            {
                if (_drvAccDllWrap != null)
                {
                    isSuccess =
                        _drvAccDllWrap.GetPrinterInformation(ref _printerObjHandle, ref pss);
                }
            }

            if (isSuccess)
            {
                // pss of list makling warnning code
                for (int i = 0; i < pss.warnningCount; i++)
                {
                    // Only the first warnningCount bytes are copied, each widened to int; for
                    // example, a count of 2 with bytes 0x0A and 0x0B gives the list [10, 11].
                    int wcode = (int)pss.warnningCode[i];
                    warnningCodeLst.Add(wcode);
                }
                // DriverName is passed in the model-name position of the event arguments.
                eventArgs = new
                        UpdatePrinterStatusEventArgs(pss.statusCode, pss.errCode,
                            warnningCodeLst, this.DriverName, pss.serial,
                            pss.fwVer, pss.deviceInfo2);
            }
            else
            {
                // Obtainment of printer status fail. "-1" sets to StatusCode and ErrCode.
                eventArgs = new
                        UpdatePrinterStatusEventArgs((int)DefineConstants.PrinterStatusCodes.GetErr, (int)DefineConstants.PrinterErrorCodes.GetErr,
                            warnningCodeLst, this.DriverName, string.Empty,
                            string.Empty, 0);
            }

            // Subscribers run synchronously on the calling thread before this method returns. The
            // field starts as an empty lambda, so it is not null here even when nobody has
            // subscribed.
            _getStatusEvent(this, eventArgs);
        }

        #region ジョブ関連

        /// <summary>
        /// Get information for history jobs.
        /// </summary>
        /// <param name="sumOfJobs">Max # for getting</param>
        /// <param name="cbFunc">callback function</param>
        /// <param name="cbPred">whether cancel function or not</param>
        /// <returns>if 0 or more, success (getting # for job.)</returns>
        public int EnumHistoryOfJobs(ushort sumOfJobs, CallBackEnumJobs cbFunc, CallBackIsCancelFunc cbPred)
        {
            // -1 is returned once Dispose has nulled the wrapper; otherwise the driver's result is
            // passed through unchanged, and both callbacks go straight to the wrapper.
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.EnumHistoryOfJobs(ref _printerObjHandle, cbFunc, sumOfJobs, cbPred);
            }
            return result;
        }

        /// <summary>
        /// Get information and jobs in queue
        /// </summary>
        /// <param name="sumOfJobs">最大数</param>
        /// <param name="cbFunc">コールバック関数</param>
        /// <param name="cbPred">キャンセル可能かどうか</param>
        /// <returns>0以上：成功(取得したジョブ数)</returns>
        public int EnumJobsInQueue(ushort sumOfJobs, CallBackEnumJobs cbFunc, CallBackIsCancelFunc cbPred)
        {
            // Same pattern as EnumHistoryOfJobs: -1 when the wrapper is gone, otherwise the
            // driver's result.
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.EnumJobsInQueue(ref _printerObjHandle, cbFunc, sumOfJobs, cbPred);
            }
            return result;
        }

        /// <summary>
        /// Get information and HDD in queue. (using Driver side checking of sent-job)
        /// </summary>
        /// <param name="sumOfJobs">max # for getting</param>
        /// <param name="cbFunc">callback function</param>
        /// <param name="cbPred">whether cancel function or not</param>
        /// <returns>if 0 or more, success (getting # for job.)</returns>
        public int EnumJobsInHDD(ushort sumOfJobs, CallBackEnumJobs cbFunc, CallBackIsCancelFunc cbPred)
        {
            // Same pattern again, applied to jobs held on the printer's disk.
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.EnumJobsInHDD(ref _printerObjHandle, cbFunc, sumOfJobs, cbPred);
            }
            return result;
        }

        /// <summary>
        /// Get a job by ID. (in HDD, Queue)
        /// </summary>
        /// <param name="cbFunc">callback function</param>
        /// <param name="jobId">job ID</param>
        public void GetJobInAllByJobID(CallBackEnumJobs cbFunc, uint jobId)
        {
            // With no wrapper, nothing is called, so cbFunc is not invoked by this method.
            if (_drvAccDllWrap != null)
            {
                _drvAccDllWrap.GetJobInAllByJobID(ref _printerObjHandle, cbFunc, jobId);
            }
        }

        #endregion

        /// <summary>
        /// Start printing a job of ID.
        /// </summary>
        /// <param name="jobId">job ID</param>
        /// <param name="prntcpy">counts of printing</param>
        /// <param name="username">User Name</param>
        /// <returns>0x02 - 0x35</returns>
        public int PrintJob(uint jobId, ushort prntcpy, string username)
        {
            // -1 marks a released wrapper; every other value comes from the driver as is.
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.PrintJob(ref _printerObjHandle, jobId, prntcpy, username);
            }
            return result;
        }

        /// <summary>
        /// 指定したジョブIDをキューの先頭待ちに変更する
        /// </summary>
        /// <param name="jobId">ジョブID</param>
        /// <returns>0x02 - 0x35</returns>
        public int MoveToFirstJob(uint jobId)
        {
            // This method and the job methods below follow the same -1 convention and take no
            // lock.
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.MoveToFirstJob(ref _printerObjHandle, jobId);
            }
            return result;
        }

        /// <summary>
        /// Delete a job of ID.
        /// </summary>
        /// <param name="jobId">job ID</param>
        /// <returns>0x02 - 0x35</returns>
        public int DeleteJob(uint jobId)
        {
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.DeleteJob(ref _printerObjHandle, jobId);
            }
            return result;
        }

        /// <summary>
        /// Hold a job of ID. 
        /// </summary>
        /// <param name="jobId">job ID</param>
        /// <returns>0x02 - 0x35</returns>
        public int HoldJob(uint jobId)
        {
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.HoldJob(ref _printerObjHandle, jobId);
            }
            return result;
        }

        /// <summary>
        /// 指定したジョブIDのホールドを取り消す
        /// </summary>
        /// <param name="jobId">ジョブID</param>
        /// <returns>0x02 - 0x35</returns>
        public int HoldCancelJob(uint jobId)
        {
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.HoldCancelJob(ref _printerObjHandle, jobId);
            }
            return result;
        }

        /// <summary>
        /// Stop printing a job of ID.
        /// </summary>
        /// <param name="jobId">job ID</param>
        /// <returns>0x02 - 0x35</returns>
        public int CancelJob(uint jobId)
        {
            int result = -1;
            if (_drvAccDllWrap != null)
            {
                result = _drvAccDllWrap.CancelJob(ref _printerObjHandle, jobId);
            }
            return result;
        }

        /// <summary>
        /// Get a path of STM's installed folder.
        /// </summary>
        /// <returns>path of STM's installed folder</returns>
        public string GetSTMPathString()
        {
            // The builder is pre-filled with 260 '*' characters, so its content length matches the
            // capacity passed to the driver as the buffer size.
            StringBuilder stm = new StringBuilder(260);

            // After Dispose the builder is still empty, and an empty string is returned.
            if (_drvAccDllWrap != null)
            {
                stm.Append('*', stm.Capacity);
                _drvAccDllWrap.GetSTMPath(this.UserFriendryName, stm, (uint)stm.Capacity);
            }

            return stm.ToString();
        }

        /// <summary>
        /// Launch STM Utility
        /// </summary>
        /// <returns>TRUE when succeeded</returns>
        public bool LaunchSTM()
        {
            bool isSuccess = false;
            if (_drvAccDllWrap != null)
            {
                // The STM utility is looked up by the friendly name, not by the printer handle.
                isSuccess = _drvAccDllWrap.LaunchSTM(this.UserFriendryName);
            }
            return isSuccess;
        }

        /// <summary>
        /// IPアドレスが取得できているかどうか
        /// </summary>
        /// <returns>true：取得できているかどうか</returns>
        public bool IsCanGetIPAdrress()
        {
            // false when the wrapper has been released.
            bool result = false;
            if (_drvAccDllWrap != null)
            {
                result =
                _drvAccDllWrap.IsCanGetIPAdrress(ref _printerObjHandle);
            }

            return result;
        }

        /// <summary>
        /// IPアドレスを文字列型で取得する
        /// </summary>
        /// <returns>プリンタのIPアドレス（文字列型）</returns>
        public string GetIPAdrressString()
        {
            // The driver fills a 50-byte buffer, but only bytes 0 to 3 are used: each is written
            // as an invariant-culture decimal number and the four are joined with dots.
            byte[] arrayIpAdrress = new byte[50];

            string returnString = String.Empty;
            bool isSuccess = false;
            if (_drvAccDllWrap != null)
            {
                isSuccess =
                _drvAccDllWrap.GetIPAdrressByteArray(
                    ref _printerObjHandle,
                    arrayIpAdrress,
                    arrayIpAdrress.Length);
            }

            // On failure or after Dispose the result is String.Empty, which ReceiveWeakEvent
            // treats as "keep the previous address".
            if (isSuccess)
            {
                returnString =
                    arrayIpAdrress[0].ToString(System.Globalization.CultureInfo.InvariantCulture) + "."
                    + arrayIpAdrress[1].ToString(System.Globalization.CultureInfo.InvariantCulture) + "."
                    + arrayIpAdrress[2].ToString(System.Globalization.CultureInfo.InvariantCulture) + "."
                    + arrayIpAdrress[3].ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            return returnString;

        }

        /// <summary>
        /// プリンタのRTCから現在時刻を取得
        /// </summary>
        /// <returns>現在時刻</returns>
        public DateTime? GetPrinterCurrentTime()
        {
            DateTime? returnVal = null;

            // The clock arrives as 14 ASCII characters, two hex digits per byte, which decode into
            // 7 bytes: a 2-byte big-endian year followed by month, day, hour, minute and second.
            byte[] timeAsciiArray = new byte[14];

            bool isSuccess = false;
            if (_drvAccDllWrap != null)
            {
                isSuccess =
                _drvAccDllWrap.GetPrinterTime(
                    ref _printerObjHandle,
                    timeAsciiArray,
                    timeAsciiArray.Length);
            }

            if (isSuccess)
            {
                try
                {
                    byte[] scanAryFull = new byte[2];
                    byte[] scanHexAry = new byte[7];
                    int iScanHexArray = 0;
                    // The loop steps two characters at a time, seven iterations in all; for
                    // example, the characters "07E8" become the bytes 0x07 and 0xE8.
                    for (int i = 0; i < timeAsciiArray.Length; i += 2)
                    {
                        System.Array.Copy(timeAsciiArray, i, scanAryFull, 0, 2);
                        string hexStrCols = System.Text.Encoding.ASCII.GetString(scanAryFull);
                        scanHexAry[iScanHexArray] = System.Convert.ToByte(hexStrCols, 16);
                        iScanHexArray++;
                    }

                    // 西暦に限って2byte
                    System.Array.Copy(scanHexAry, 0, scanAryFull, 0, 2);

                    // Continuing the example, 0x07 and 0xE8 read big-endian give 0x07E8, which is
                    // 2024.
                    short year = BigEndianToShortInt(scanAryFull);

                    // A year of 0 or less, including -1 from BigEndianToShortInt, leaves the
                    // result null.
                    if (year > 0)
                    {
                        returnVal = new DateTime(
                                (int)year,
                                (int)scanHexAry[2],
                                (int)scanHexAry[3],
                                (int)scanHexAry[4],
                                (int)scanHexAry[5],
                                (int)scanHexAry[6]);
                    }
                }
                catch
                {
                    // Non-hex characters make Convert.ToByte throw, and an out-of-range month, day
                    // or time makes the DateTime constructor throw; both cases end here with a
                    // null result.
                    returnVal = null;
                }
            }

            return returnVal;
        }


        #region カートリッジコードリスト
        /// <summary>
        /// カートリッジコードリスト
        /// </summary>
        public List<ushort> CartridgeCodeList
        {
            get
            {
                // The lock only guards reading and swapping the reference. Callers get the shared
                // list itself, and ReceiveWeakEvent replaces it with a new list rather than
                // changing it in place.
                List<ushort> ret;
                lock (_cartridgeCodeListGetLookObject)
                {
                    ret = _cartridgeCodeList;
                }
                return ret;
            }
            set
            {
                lock (_cartridgeCodeListGetLookObject)
                {
                    _cartridgeCodeList = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// プリンタからメディア情報とレベル表示用情報を取得する
        /// </summary>
        /// <param name="mis">メディア情報</param>
        /// <returns>取得成功か否か</returns>
        public bool GetMediaInformationSt(ref MediaInformationStruct mis)
        {
            bool success = false;
            // Uses the same lock as Dispose, so the wrapper cannot be released while this driver
            // call is running.
            lock (_disposeLockObject)
            {
                if (_drvAccDllWrap != null)
                {
                    success = _drvAccDllWrap.GetMediaInformation(ref _printerObjHandle, ref mis);
                }
            }
            return success;
        }

        /// <summary>
        /// プリンタをスリープ状態から復帰させる
        /// </summary>
        public bool WakeUpPrinter()
        {
            bool ret = false;
            lock (_disposeLockObject)
            {
                if (_drvAccDllWrap != null)
                {
                    // The command's own outcome is not checked, and true is returned even when the
                    // wrapper is gone and no command was sent.
                    _drvAccDllWrap.SendWakeupCommand(ref _printerObjHandle);
                }

                // 戻り値は、呼べたかどうかで判別
                ret = true;
            }

            return ret;
        }
        #endregion

        #region synchronizing method (not asynchronous)

        /// <summary>
        /// NW スタンバイ状態かどうかを返す
        /// </summary>
        /// <returns>true：スタンバイ中、false：スタンバイ中以外</returns>
        public bool CheckNWStandby()
        {
            bool ret = false;
            int statusCode = -1;

            // プリンタのエラーコードを取得
            statusCode = GetPrinterStatusCode();

            // 届いたエラーコードがスタンバイを意味するかチェック
            if (statusCode == (int)DefineConstants.PrinterStatusCodes.NWStandby)
            {
                // スタンバイ中の場合
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// プリンタの状態を表すコードを取得する
        /// </summary>
        /// <returns>プリンタ状態コード</returns>
        public int GetPrinterStatusCode()
        {
            int ret = 0;
            bool isSuccess = false;

            // The struct is prepared the same way as in ReceiveWeakEvent: serialSize and fwVerSize
            // become 100 from the '*'-filled strings, and the byte-array sizes come from the
            // lengths 50 and 20.
            PrinterStatusStruct pss = new PrinterStatusStruct();
            StringBuilder ssr = new StringBuilder(100);
            StringBuilder sfw = new StringBuilder(100);

            // string型の戻り値データ達を初期化
            ssr.Append('*', ssr.Capacity);
            sfw.Append('*', sfw.Capacity);

            pss.serial = ssr.ToString();
            pss.serialSize = pss.serial.Length;
            pss.fwVer = sfw.ToString();
            pss.fwVerSize = pss.fwVer.Length;
            pss.errCode = -1;
            pss.statusCode = -1;
            pss.warnningCode = new byte[50];
            pss.warnningCode[0] = 0xFF;
            pss.warnninCodeSize = pss.warnningCode.Length;
            pss.warnningCount = 0;
            pss.deviceInfo2 = 0;
            pss.cartridgeCode = new byte[20];
            pss.cartridgeCodeSize = pss.cartridgeCode.Length;
            pss.cartridgeCount = 0;

            // 本体とのDllのオブジェクトが有効かチェック
            lock (_disposeLockObject)
            {
                // The driver is called directly rather than through GetPrinterInformation, so
                // subscribers are not notified of this read.
                if (_drvAccDllWrap != null)
                {
                    // プリンタからステータス情報＋プロパティ情報を取得
                    isSuccess = _drvAccDllWrap.GetPrinterInformation(ref _printerObjHandle, ref pss);
                }
            }

            // 取得可能だった場合は、ステータスコードを戻り値に代入。
            // エラー時は「-1」を戻り値に代入。
            if (isSuccess)
            {
                // The driver's status code is returned as reported, with no mapping.
                ret = pss.statusCode;
            }
            else
            {
                ret = (int)DefineConstants.PrinterStatusCodes.GetErr;
            }

            return ret;
        }


        /// <summary>
        /// ドライバを使用して、メディア名を取得する
        /// </summary>
        /// <param name="mediaInfo">メディア情報かご</param>
        /// <param name="mediaName">戻り地格納先</param>
        /// <returns>型変換成功／失敗</returns>
        public bool GetMediaNameFromMediaInfo(string mediaInfo, ref string mediaName)
        {
            bool isSuccess = false;
            // A null mediaInfo returns false without touching the wrapper or mediaName.
            if (mediaInfo == null)
            {
                return isSuccess;
            }

            StringBuilder sb = new StringBuilder(260);
            if (_drvAccDllWrap != null)
            {
                // Unlike GetSTMPathString, this buffer is not pre-filled; only its capacity of 260
                // is passed as the size.
                isSuccess = _drvAccDllWrap.GetMediaNameFromMediaInfo(this.UserFriendryName, mediaInfo, sb, (uint)sb.Capacity);
            }
            if (isSuccess)
            {
                // On failure mediaName keeps whatever value the caller passed in.
                mediaName = sb.ToString();
            }
            return isSuccess;
        }
        #endregion
        #endregion

        #region private methods

        /// <summary>
        /// ビッグエンディアンの2バイト配列をshort型に変換する
        /// </summary>
        /// <param name="bytes">2バイトの配列</param>
        /// <returns>変換した値（配列長が2でなければ -1）</returns>
        private short BigEndianToShortInt(byte[] bytes)
        {
            // Any length other than 2 gives -1. On little-endian hosts the bytes are reversed
            // before BitConverter reads them, so {0x07, 0xE8} gives 2024 on any host. Reverse
            // builds a new array, so the caller's buffer is not changed.
            short ret = -1;
            if (bytes.Length == 2)
            {
                if (BitConverter.IsLittleEndian)
                {
                    bytes = bytes.Reverse().ToArray();
                }
                ret = BitConverter.ToInt16(bytes, 0);
            }
            return ret;
        }

        #endregion

        #region event-related methods

        /// <summary>
        /// Handle the event arrived
        /// </summary>
        /// <param name="managerType">WeakEventTriggeredManager ONLY</param>
        /// <param name="sender">This class's instance</param>
        /// <param name="e">EventArgs</param>
        /// <returns>true : If this EventHandler successfully has handled the event arrived.</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool result = false;
            // Events from any other manager type are not handled and return false.
            if (managerType == typeof(WeakEventTriggeredManager<TSource, TEventArgs>))
            {
                // ドライバからプリンタの最新情報を取得する
                PrinterStatusStruct pss = new PrinterStatusStruct();
                StringBuilder ssr = new StringBuilder(100);
                StringBuilder sfw = new StringBuilder(100);
                // string型の戻り値データ達を初期化
                ssr.Append('*', ssr.Capacity);
                sfw.Append('*', sfw.Capacity);
                pss.serial = ssr.ToString();
                pss.serialSize = pss.serial.Length;
                pss.fwVer = sfw.ToString();
                pss.fwVerSize = pss.fwVer.Length;
                pss.errCode = -1;
                pss.statusCode = -1;
                pss.warnningCode = new byte[50];
                pss.warnningCode[0] = 0xFF;
                pss.warnninCodeSize = pss.warnningCode.Length;
                pss.warnningCount = 0;
                pss.deviceInfo2 = 0;
                pss.cartridgeCode = new byte[20];
                pss.cartridgeCodeSize = pss.cartridgeCode.Length;
                pss.cartridgeCount = 0;

                // This raises the status event to subscribers before the cartridge list and IP
                // address are refreshed.
                GetPrinterInformation(ref pss);

                // カートリッジコードリストの更新 (読み手が持つリストは変えず、新しいリストに差し替える)
                if (pss.cartridgeCount > 0)
                {
                    // When the driver reports no cartridges, the previous list is kept rather than
                    // cleared.
                    List<ushort> cartridgeCodeList = new List<ushort>();

                    for (ushort iCar = 0; iCar < pss.cartridgeCount; iCar++)
                    {
                        // Each cartridge code byte is widened to ushort; the count bounds the loop
                        // against the 20-byte array.
                        ushort carCode = pss.cartridgeCode[iCar];

                        cartridgeCodeList.Add(carCode);
                    }
                    this.CartridgeCodeList = cartridgeCodeList;
                }

                // IPアドレス取得可能なら、取得した値に更新
                string ipString = null;
                // Holding _disposeLockObject across the check and both driver calls keeps Dispose
                // from nulling the wrapper in between. Monitor locks are reentrant on one thread,
                // so this does not block.
                lock (_disposeLockObject)
                {
                    if (_drvAccDllWrap != null && this.IsCanGetIPAdrress())
                    {
                        ipString = GetIPAdrressString();
                    }
                }
                // A null or empty result leaves the last known address in place.
                if (!string.IsNullOrEmpty(ipString))
                {
                    this.PrinterIPAdress = ipString;
                }
                // true is returned for any event from the expected manager, whatever the driver
                // reported.
                result = true;
            }
            return result;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Release resource
        /// </summary>
        /// <param name="disposing">flag</param>
        protected override void Dispose(bool disposing)
        {
            // Shares its lock with the status, media, wake-up and IP-refresh calls, so release
            // waits until any of them in progress has finished.
            lock (_disposeLockObject)
            {
                // Printer keeps its own flag, separate from the base class flag, so its release
                // steps run at most once after succeeding.
                if (!_disposed)
                {
                    try
                    {
                        // ドライバ操作オブジェクトを解放（プリンタのコネクションを切る）
                        if (_printerObjHandle != IntPtr.Zero)
                        {
                            // The handle is deleted through the wrapper, so this must happen
                            // before the wrapper itself is disposed.
                            _drvAccDllWrap.DeletePrinterObject(ref _printerObjHandle);
                            _printerObjHandle = IntPtr.Zero;
                        }

                        if (_drvAccDllWrap != null)
                        {
                            _drvAccDllWrap.Dispose();
                            _drvAccDllWrap = null;
                        }

                        // If a release step throws, this flag stays false and the exception
                        // propagates after the base runs, so a later Dispose tries the release
                        // again.
                        _disposed = true;
                    }
                    finally
                    {
                        // The finally block lets the base unregister the listener even when
                        // release throws. On the finalizer path (disposing false) the native
                        // handle is still deleted above, while the base skips RemoveListener.
                        base.Dispose(disposing);
                    }
                }
            }
        }
        #endregion

        #region IHaveEventHandler Members

        /// <summary>
        /// Trigger the event about status.
        /// </summary>
        /// <remarks>イベント発生ポイントの実装</remarks>
        event EventHandler<UpdatePrinterStatusEventArgs>
            IHaveEventHandler<UpdatePrinterStatusEventArgs>.EventTriggered
        {
            // Handlers are combined into the private _getStatusEvent that GetPrinterInformation
            // invokes. Because the event is implemented explicitly, subscribers must go through
            // the IHaveEventHandler<UpdatePrinterStatusEventArgs> interface.
            add
            {
                lock (_getStatusEvent)
                {
                    _getStatusEvent += value;
                }
            }
            remove
            {
                lock (_getStatusEvent)
                {
                    _getStatusEvent -= value;
                }
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// User Friendry name property
        /// </summary>
        public string UserFriendryName
        {
            get { return _userFriendryName; }
            set { _userFriendryName = value; }
        }

        /// <summary>
        /// Device driver name property
        /// </summary>
        public string DriverName
        {
            get { return _driverName; }
            set { _driverName = value; }
        }

        /// <summary>
        /// [Property] Printer IP address
        /// </summary>
        public string PrinterIPAdress
        {
            get
            {
                // Null until ReceiveWeakEvent or a caller sets it; reads and writes from different
                // threads go through the same lock object.
                string ret;
                lock (_printerIPSetGetLookObject)
                {
                    ret = _printerIPAdress;
                }

                return ret;
            }
            set
            {
                lock (_printerIPSetGetLookObject)
                {
                    _printerIPAdress = value;
                }
            }
        }

        #endregion
    }
}
