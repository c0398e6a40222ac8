/*
 * Singleton that owns the selected printer object and its status timer. ChangePrinter gives each
 * request an increasing number and runs ChangePrinterCore asynchronously through delegate
 * BeginInvoke. Under _changeLockObject, the core skips requests that a newer one has overtaken,
 * destroys the old printer between DestroyStart and DestroyEnd notices, creates the new printer
 * and timer, and registers the printer as a weak listener of the timer. It then notifies Created
 * and starts the timer. Notices run on the worker thread, and interval changes and Dispose take
 * the same lock.
 */
using System;
using System.IO;
using System.Threading;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// プリンタ切り替えイベントの引数
    /// </summary>
    internal class PrinterChangeEventArgs : EventArgs
    {
        public PrinterChangeEventArgs(PrinterChangeState changeState)
        {
            ChangeState = changeState;
        }

        /// <summary>切り替えの段階</summary>
        public PrinterChangeState ChangeState { get; private set; }
    }

    /// <summary>
    /// 選択中のプリンタのオブジェクトとそのステータス取得タイマーを生成・破棄するシングルトン
    /// </summary>
    internal sealed class PrinterFactory : IHaveEventHandler<PrinterChangeEventArgs>, IDisposable
    {
        /// <summary>唯一のインスタンス</summary>
        private static readonly PrinterFactory _instance = new PrinterFactory();

        /// <summary>切り替え処理の排他用オブジェクト</summary>
        private readonly object _changeLockObject = new object();

        /// <summary>プリンタ切り替えイベント</summary>
        private event EventHandler<PrinterChangeEventArgs> _printerChanged = (sender, e) => { };

        /// <summary>ステータス取得タイマー</summary>
        private TriggerTimer _statusTimer;

        /// <summary>最後に選ばれたプリンタの通し番号</summary>
        private int _lastPick;

        /// <summary>ステータス取得間隔(ms)</summary>
        private int _statusGetIntervalTime = (int)DefineConstants.SpanKind.Default;

        private PrinterFactory()
        {
            // Stays Non until the first switch raises a notice.
            ChangeState = PrinterChangeState.Non;
        }

        /// <summary>唯一のインスタンス</summary>
        public static PrinterFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>選択中のプリンタ (未選択時は null)</summary>
        public Printer<TriggerTimer, EventArgs> PrinterObj { get; private set; }

        /// <summary>プリンタ切り替えの段階</summary>
        public PrinterChangeState ChangeState { get; private set; }

        /// <summary>
        /// ステータス取得間隔を変更する
        /// </summary>
        /// <param name="intervalTime">間隔(ms)</param>
        public void ChangeStatusGetIntervalTime(int intervalTime)
        {
            // The lock keeps the change from interleaving with a switch; the stored interval also
            // applies to the next timer ChangePrinterCore creates.
            lock (_changeLockObject)
            {
                _statusGetIntervalTime = intervalTime;
                if (_statusTimer != null)
                {
                    _statusTimer.IntervalChange(intervalTime);
                }
            }
        }

        /// <summary>
        /// 対象のプリンタを切り替える (UIスレッドを止めないよう非同期に行う)
        /// </summary>
        /// <param name="printerName">プリンタ名</param>
        /// <param name="driverName">ドライバ名</param>
        public void ChangePrinter(string printerName, string driverName)
        {
            Action<string, string, int> dlgt = ChangePrinterCore;
            // The increment happens on the caller's thread before the async work starts, so the
            // request number reflects selection order; EndInvoke in the callback completes the
            // asynchronous call.
            dlgt.BeginInvoke(printerName, driverName, Interlocked.Increment(ref _lastPick), ar => dlgt.EndInvoke(ar), null);
        }

        /// <summary>
        /// 現在のプリンタを破棄し、指定のプリンタを生成する (後から別のプリンタが選ばれていれば何もしない)
        /// </summary>
        private void ChangePrinterCore(string printerName, string driverName, int pick)
        {
            lock (_changeLockObject)
            {
                // Example: printer A is picked (1), then B (2); if A's work gets the lock after B
                // was picked, 1 != 2 and it exits, leaving B's request to do the switch.
                if (pick != _lastPick)
                {
                    return;
                }
                if (PrinterObj != null)
                {
                    Notify(PrinterChangeState.DestroyStart);
                    DestroyPrinter();
                    Notify(PrinterChangeState.DestroyEnd);
                }

                // The timer takes the interval current at this moment.
                var timer = new TriggerTimer(_statusGetIntervalTime);
                try
                {
                    PrinterObj = new Printer<TriggerTimer, EventArgs>(printerName, driverName, timer);
                }
                catch (FileNotFoundException)
                {
                    // When the printer object cannot be created, PrinterObj stays null,
                    // _statusTimer is left as DestroyPrinter set it, and no Created notice is
                    // raised.
                    return;
                }
                _statusTimer = timer;
                // The printer is registered as a weak listener for the timer's triggers, so each
                // tick reaches it.
                WeakEventTriggeredManager<TriggerTimer, EventArgs>.AddListener(PrinterObj);
                Notify(PrinterChangeState.Created);

                // 生成を通知した後に開始し、最初のステータスを受け手に届ける
                _statusTimer.StartTimer();
            }
        }

        /// <summary>
        /// プリンタとタイマーを破棄する
        /// </summary>
        private void DestroyPrinter()
        {
            // The timer is disposed before the printer, so the printer is torn down only after its
            // trigger source is gone.
            if (_statusTimer != null)
            {
                _statusTimer.Dispose();
                _statusTimer = null;
            }
            if (PrinterObj != null)
            {
                PrinterObj.Dispose();
                PrinterObj = null;
            }
        }

        /// <summary>
        /// 切り替えの段階を更新して通知する
        /// </summary>
        private void Notify(PrinterChangeState state)
        {
            // ChangeState is updated before the event, so handlers that read it see the new stage.
            ChangeState = state;
            // The event field starts with an empty handler, so it is never null and can be invoked
            // without a check.
            _printerChanged(this, new PrinterChangeEventArgs(state));
        }

        /// <summary>
        /// プリンタ切り替えイベント
        /// </summary>
        event EventHandler<PrinterChangeEventArgs> IHaveEventHandler<PrinterChangeEventArgs>.EventTriggered
        {
            // Explicit interface implementation: subscribers reach this event only through
            // IHaveEventHandler, for example through the weak event manager.
            add { lock (_printerChanged) _printerChanged += value; }
            remove { lock (_printerChanged) _printerChanged -= value; }
        }

        /// <summary>
        /// プリンタとタイマーを解放する
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as ChangePrinterCore, so disposal never runs partway through a
            // switch.
            lock (_changeLockObject)
            {
                DestroyPrinter();
            }
        }
    }
}
