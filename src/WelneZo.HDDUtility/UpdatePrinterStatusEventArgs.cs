using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace WelneZo.HDDUtility
{
    /// <summary>
    /// UpdatePrinterStatusEventArgs class
    /// プリンタ状態更新通知を受け取るクラス
    /// </summary>
    internal class UpdatePrinterStatusEventArgs : EventArgs
    {
        /// <summary>ステータス番号</summary>
        private readonly int _status;
        /// <summary>エラー番号</summary>
        private readonly int _errcode;
        /// <summary>WARNING状態番号</summary>
        private ReadOnlyCollection<int> _warnningCode;
        /// <summary>モデル名</summary>
        private readonly string _modelName;
        /// <summary>製造番号</summary>
        private readonly string _serial;
        /// <summary>ファームウェアバージョン</summary>
        private readonly string _fwVer;
        /// <summary>デバイスインフォ</summary>
        private readonly byte _deviceInfo;

        /// <summary>
        /// ステータス番号プロパティ (read only)
        /// </summary>
        public int Status
        {
            get { return _status; }
        }

        /// <summary>
        /// エラー番号プロパティ (read only)
        /// </summary>
        public int ErrCode
        {
            get { return _errcode; }
        }

        /// <summary>
        /// WARNING状態番号のリスト (read only)
        /// </summary>
        public ReadOnlyCollection<int> WarnningCode
        {
            get { return _warnningCode; }
        }

        /// <summary>
        /// モデル名プロパティ (read only)
        /// </summary>
        public string ModelName
        {
            get { return _modelName; }
        }

        /// <summary>
        /// 製造番号プロパティ (read only)
        /// </summary>
        public string Serial
        {
            get { return _serial; }
        }

        /// <summary>
        /// ファームウェアバージョンプロパティ (read only)
        /// </summary>
        public string FwVersion
        {
            get { return _fwVer; }
        }

        /// <summary>
        /// デバイスインフォプロパティ (read only)
        /// </summary>
        public byte DeviceInfo
        {
            get { return _deviceInfo; }
        }

        /// <summary>
        /// UpdatePrinterStatusEventArgs クラスコンストラクタ
        /// </summary>
        /// <param name="status">ステータス番号</param>
        /// <param name="errcode">エラー番号</param>
        /// <param name="warnningCode">WARNING状態番号のリスト</param>
        /// <param name="modelName">モデル名</param>
        /// <param name="serial">製造番号</param>
        /// <param name="fwVer">ファームウェアバージョン</param>
        /// <param name="deviceinfo">デバイスインフォ</param>
        public UpdatePrinterStatusEventArgs(int status, int errcode,
            List<int> warnningCode, string modelName, string serial,
            string fwVer, byte deviceinfo)
            : base()
        {
            // Status and error numbers are stored exactly as passed, with no range check.
            _status = status;
            _errcode = errcode;
            // ReadOnlyCollection wraps the caller's list without copying it, so later changes to
            // that list show through WarnningCode. A null list makes this constructor throw
            // ArgumentNullException. This field is assigned only here, although it is not marked
            // readonly.
            _warnningCode = new ReadOnlyCollection<int>(warnningCode);
            // Model name, serial and firmware version may be null; none is checked or trimmed.
            _modelName = modelName;
            _serial = serial;
            _fwVer = fwVer;
            // Device info is kept as a single raw byte and is never decoded in this class.
            _deviceInfo = deviceinfo;
        }
    }
}
