using System;
using System.Collections.Generic;
using System.Security.Principal;
using Microsoft.Win32;
using WelneZo.HDDUtility.Properties;
using System.Windows;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// JobGetイベント引数クラス
    /// </summary>
    class JobGetEventArgs : EventArgs
    {
        /// <summary>
        /// Job情報
        /// </summary>
        public AbstractJobInformation JobInformationData { get; set; }
    }

    /// <summary>
    /// Job状態変更終了イベント引数クラス
    /// </summary>
    class GettingStartEndEventArgs : EventArgs
    {
        /// <summary>
        ///Command処理待ちフラグ
        /// </summary>
        public bool IsCommandProccess { get; set; }

        /// <summary>
        /// Job状態
        /// </summary>
        public JobManagerEnumJobState State { get; set; }
    }

    /// <summary>
    /// Raised at the start and end of a job command. MainWindowViewModel reads only IsEventStart at
    /// the start; at the end it uses State, ReturnCode and SuccessedJobIDList.
    /// </summary>
    class JobOperationEventArgs : EventArgs
    {
        /// <summary>
        /// 開始か終了のイベントか
        /// </summary>
        public bool IsEventStart { get; set; }

        /// <summary>
        /// Job状態
        /// </summary>
        public JobManagerProcessingState State { get; set; }

        /// <summary>
        /// 実行が成功したJobIDのリスト
        /// </summary>
        private List<UInt32> _successedJobIDList = new List<UInt32>();

        /// <summary>
        /// 実行が成功したJobIDのリスト
        /// </summary>
        public List<UInt32> SuccessedJobIDList
        {
            get { return _successedJobIDList; }
            // Replaces the list by reference. Handlers iterate it for delete, cancel and re-fetch,
            // so it has to stay non-null.
            set { _successedJobIDList = value; }
        }

        /// <summary>
        /// 処理の結果(Windows Error Code)
        /// </summary>
        public int ReturnCode { get; set; }
    }
}
