/*
 * Defines two event argument types: one carries no data beyond EventArgs, and the other carries a
 * single boolean DoPolling flag.
 */
using System;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// 0003592 HDDが見つからない時の処理 : ウェイクアップダイアログ表示要求イベント用
    /// </summary>
    class DisplayWakeupDialogEventArgs : EventArgs
    {
        public DisplayWakeupDialogEventArgs()
        {
        }
    }

    /// <summary>
    /// 0003603 プリンタ状態確認処理 : プリンタステータス確認要求イベント用
    /// </summary>
    class ChangePrinterStatusEventArgs : EventArgs
    {
        private bool doPolling;

        public ChangePrinterStatusEventArgs()
        {
        }

        /// <summary>
        /// A plain read-write flag that stays false until someone sets it.
        /// </summary>
        public bool DoPolling
        {
            get
            {
                return this.doPolling;
            }
            set
            {
                this.doPolling = value;
            }
        }
    }
}
