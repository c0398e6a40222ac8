/*
 * Carries one printer status report to event handlers: status, error code, warning codes, model
 * name, serial, firmware version and model kind. All values are fixed at construction and exposed
 * through getters only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WelneZo.Cymbal
{
    class UpdatePrinterStatusEventArgs : EventArgs
    {
        //---- フィールド ----

        //! ステータス
        private readonly int _status = 0;
        //! エラー
        private readonly int _errcode = 0;
        //! ワーニング
        ReadOnlyCollection<int> _warnningCode;
        //! モデル名
        private readonly string _modelName = null;
        //! シリアルナンバー
        private readonly string _serial = null;
        //! バージョン
        private readonly string _fwVer = null;
        //! モデル種別情報
        private readonly byte _deviceInfo = 0;

        //---- プロパティ ----

        // ステータス
        public int Status { get { return _status; } }

        // エラー
        public int ErrCode { get { return _errcode; } }

        // ワーニング
        public ReadOnlyCollection<int> WarnningCode { get { return _warnningCode; } }

        // モデル名
        public string ModelName { get { return _modelName; } }

        // シリアルナンバー
        public string Serial { get { return _serial; } }

        // FW バージョン
        public string FwVersion { get { return _fwVer; } }

        // モデル種別情報
        public byte DeviceInfo { get { return _deviceInfo; } }

        //---- コンストラクタ ----

        // 本コンストラクタ
        public UpdatePrinterStatusEventArgs(int status, int errcode, List<int> warnningCode, string modelName, string serial, string fwVer, byte deviceinfo)
        {
            _status = status;
            _errcode = errcode;
            // ReadOnlyCollection wraps the caller's list without copying it, so later changes to
            // that list show through; a null list throws ArgumentNullException.
            _warnningCode = new ReadOnlyCollection<int>(warnningCode);
            _modelName = modelName;
            _serial = serial;
            _fwVer = fwVer;
            _deviceInfo = deviceinfo;
        }
    }
}
