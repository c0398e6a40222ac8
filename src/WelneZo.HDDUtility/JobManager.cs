/*
 * Fetches job lists from the current printer, either periodically through a TriggerTimer or on
 * demand when the shown job kind or count changes. It also runs job operations (move to first,
 * print, delete, hold, hold cancel, cancel) on thread-pool delegates and reports progress and
 * results through events. List fetches are serialised by one monitor. An on-demand fetch or a job
 * operation raises an abort flag, which the printer sees through a cancel callback, and then waits
 * for the running fetch to leave. Reset/Set pairs on AutoResetEvents mark work in progress so that
 * DisableFunction can wait for it before Dispose releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// ジョブ管理単一クラス
    /// </summary>
    class JobManager : IDisposable
    {
        #region メンバ変数

        /// <summary>情報をジョブの取得時のロック用オブジェクト</summary>
        private object _enumJobsLockObject = new object();
        /// <summary>情報をジョブの取得時の中断用ロック用オブジェクト</summary>
        private object _abortEnumJobsLockObject = new object();
        /// <summary>特定ジョブ取得時ロック用オブジェクト</summary>
        private object _enumJobsSpecifiedJobIDLockObject = new object();

        /// <summary>情報ジョブの取得時の排他制御用オブジェクト</summary>
        private System.Threading.AutoResetEvent _enumJobsEvent = new System.Threading.AutoResetEvent(true);
        /// <summary>特定ジョブID 取得時の排他制御用オブジェクト</summary>
        private System.Threading.AutoResetEvent _enumJobsSpecifiedJobIDEvent = new System.Threading.AutoResetEvent(true);
        /// <summary>ジョブオペレーション用 排他制御オブジェクト</summary>
        private System.Threading.AutoResetEvent _commandEvent = new System.Threading.AutoResetEvent(true);
        /// <summary>ジョブオペレーション処理中は、情報取得処理の完了を待ち合わせる為のオブジェクト</summary>
        private System.Threading.AutoResetEvent _commandExcEvent = new System.Threading.AutoResetEvent(true);

        /// <summary>本インスタンスが現在アクティブが否か?</summary>
        private volatile bool _isThisValidate = true;

        /// <summary>定期的ジョブ管理情報の取得周期</summary>
        private int _curJobGetSpan = Properties.Settings.Default.JobGetIntervalDefault;
        /// <summary>ジョブ管理情報の取得周期用タイマー</summary>
        private TriggerTimer _jobTimer;

        /// <summary>ジョブのタイプ (ジョブ履歴 or HDD上のジョブ or 印刷キュー内のジョブ)</summary>
        private JobKindValue _curjobkind = JobKindValue.IsJobsInQue;
        /// <summary>本アプリで取得して表示しているプリンター</summary>
        private string _targetPrinterModelName;
        /// <summary>取得中のジョブのタイプ (取得中に表示するタイプが変わっても、取得したデータはこのタイプで解析する)</summary>
        private JobKindValue _targetJobKind = JobKindValue.IsJobsInQue;

        /// <summary>ジョブ管理情報取得の中断フラグ</summary>
        private volatile bool _enumJobsProcAbortFlag;
        /// <summary>現在のジョブ情報取得処理の種類</summary>
        private JobManager.JobInformationProcKind _currentUpdateJobInformationProcKind;

        /// <summary>ジョブを取得した際に、発行するイベントハンドラ</summary>
        public event EventHandler<JobGetEventArgs> OnJobGotten;
        /// <summary>ジョブを取得した際に、発行するイベントハンドラ(特定ジョブID照会)</summary>
        public event EventHandler<JobGetEventArgs> OnJobGottenSpecifiedJobID;
        /// <summary>ジョブ取得開始時と終了時に、発行するイベントハンドラ</summary>
        public event EventHandler<GettingStartEndEventArgs> OnEnumJobsStartEnd;
        /// <summary>ジョブのオペレーションに関するイベントハンドラ</summary>
        public event EventHandler<JobOperationEventArgs> OnJobOperationEvent;

        #endregion

        /// <summary>
        /// ジョブ情報取得処理の種類
        /// </summary>
        private enum JobInformationProcKind
        {
            /// <summary>
            /// Value between fetches. EnumJobInformationEntry switches to Polling or Command for
            /// the length of one EnumJobInformation call and then back to Non.
            /// </summary>
            Non = 0,
            /// <summary>
            /// Timer-driven fetch. Job operations check for this value and abort the running fetch
            /// before sending commands. EnumJobInformation also makes only this kind wait for a
            /// running operation.
            /// </summary>
            Polling = 1,
            /// <summary>
            /// On-demand fetch started from EnumJobInformationOnCommandEvent. Job operations do not
            /// abort it, and it does not wait on _commandExcEvent, so it can run alongside an
            /// operation.
            /// </summary>
            Command = 2,
        }

        /// <summary>
        /// ジョブ管理情報取得の中断フラグ
        /// </summary>
        public bool EnumJobsProcAbortFlag
        {
            // Read-only view of the volatile abort flag. It is true while an on-demand fetch, a
            // job operation or DisableFunction is pushing a running fetch out. After
            // DisableFunction it stays true until EnableFunction clears it.
            get { return _enumJobsProcAbortFlag; }
        }

        /// <summary>
        /// ジョブのタイプ (ジョブ履歴 or HDD上のジョブ or 印刷キュー内のジョブ)
        /// </summary>
        public JobKindValue CurJobkind
        {
            get { return _curjobkind; }
            set 
            {
                // Only a real change starts a fetch, so assigning the kind already shown does
                // nothing. This differs from CurJobDispSum, which refetches on every assignment.
                if (_curjobkind != value)
                {
                    _curjobkind = value;
                    // The fetch runs asynchronously, so the setter returns before the new list
                    // arrives. A fetch already running is aborted, and the new one reads the new
                    // kind when it captures its snapshot.
                    EnumJobInformationOnCommandEvent();
                }
            }
        }

        /// <summary>現在表示対象のジョブ件数</summary>
        private ushort _curJobDispSum = 0;
        /// <summary>現在表示対象のジョブ件数を操作</summary>
        public ushort CurJobDispSum
        {
            get { return _curJobDispSum; }
            set
            {
                // Stored before the fetch starts, because EnumJobInformation passes CurJobDispSum
                // as the count argument of each printer enumeration call.
                _curJobDispSum = value;
                // Assigning the same count again still triggers a fetch. For example, setting 50
                // twice starts two on-demand fetches, and the second raises the abort flag against
                // the first if it still holds the enumeration lock.
                EnumJobInformationOnCommandEvent();
            }
        }

        /// <summary>
        /// 現在取得対象のジョブの取得周期
        /// </summary>
        public int CurJobGetSpan
        {
            get { return _curJobGetSpan; }
            set
            {
                // No range check is made here. The stored period is used by the next StartJobTimer
                // and is also pushed to a running timer below.
                _curJobGetSpan = value;

                // タイマーがセットされていたら、新しい周期で再起動する
                if(_jobTimer != null)
                {
                    // The running timer takes the new period through IntervalChange rather than
                    // being recreated, so its OnTimeHasCome subscription stays in place.
                    _jobTimer.IntervalChange(_curJobGetSpan);
                }
            }
        }

        /// <summary>
        /// ジョブ取得の周期用タイマーをスタートする
        /// </summary>
        public void StartJobTimer()
        {
            if (_jobTimer != null)
            {
                // Any previous timer is stopped and the field cleared before a new one is made, so
                // repeated calls replace the timer rather than adding another.
                _jobTimer.StopTimer();
                _jobTimer = null;
            }

            // The new timer uses the current CurJobGetSpan. Later changes reach it through the
            // CurJobGetSpan setter.
            _jobTimer = new TriggerTimer(_curJobGetSpan);
            _jobTimer.OnTimeHasCome += EnumJobInformationOnTimeEvent;
            // Polling begins here. _jobTimer is only created in this method, so no periodic fetch
            // happens before StartJobTimer is called.
            _jobTimer.StartTimer();
        }

        /// <summary>
        /// ジョブTimerにより呼び出される
        /// 定期的ジョブ管理情報の取得 ループ呼び出し用実装
        /// </summary>
        /// <param name="theTimer">イベント発行元のタイマー</param>
        /// <param name="ea">TriggerTimerのイベント引数</param>
        private void EnumJobInformationOnTimeEvent(object theTimer, EventArgs ea)
        {
            // Ticks after DisableFunction are ignored because _isThisValidate is then false.
            // EnableFunction turns them back on without restarting the timer.
            if (_isThisValidate)
            {
                bool isNotWakingUp = false;
                // Without a printer object the tick does nothing.
                if (PrinterFactory.Instance.PrinterObj != null)
                {
                    // The standby check runs on every tick. A true result skips this tick's fetch
                    // entirely and shows no wake-up dialog, unlike the on-demand path.
                    isNotWakingUp = PrinterFactory.Instance.PrinterObj.CheckNWStandby();
                    if (!isNotWakingUp)
                    {
                        // Runs the fetch synchronously on the thread that raised the tick, with
                        // isCommandProc false. It therefore raises no abort flag and waits behind
                        // any fetch already holding the enumeration lock.
                        EnumJobInformationEntry(false);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// プリンターから省電力解除を促すイベントハンドラ
        /// </summary>
        public event System.EventHandler<DisplayWakeupDialogEventArgs> OnDisplayWakeupDialogEvent;

        /// <summary>仲介対象への指し示し (毎回の実体生成回避用)</summary>
        private DisplayWakeupDialogEventArgs displayWakeupDialogEventArgs = new DisplayWakeupDialogEventArgs();

        /// <summary>現在表示中のジョブの種類 or 取得対象のジョブ件数 の変更を発火契機とした
        /// 定期的ジョブ管理情報の取得 ONDEMAND起動用実装</summary>
        public void EnumJobInformationOnCommandEvent()
        {
            bool isNotWakingUp = false;
            // With no printer object the call does nothing: no standby check, no dialog and no
            // fetch.
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    // Standby is checked first so the user can be prompted. The fetch below is
                    // started whether or not the printer reports standby.
                    isNotWakingUp = PrinterFactory.Instance.PrinterObj.CheckNWStandby();

                    if (isNotWakingUp)
                    {
                        // The dialog request is posted to the UI dispatcher without waiting. The
                        // single displayWakeupDialogEventArgs instance is reused for every
                        // request.
                        Application.Current.Dispatcher.BeginInvoke(OnDisplayWakeupDialogEvent, this, displayWakeupDialogEventArgs);
                    }
                }
                catch (Exception)
                {
                    // A failing standby check is swallowed so that it does not prevent the
                    // on-demand fetch that follows.
                    isNotWakingUp = false;
                }

                Action<bool> asyncEntryMthod = new Action<bool>(EnumJobInformationEntry);
                // EnumJobInformationEntry(true) runs on a thread-pool thread. The delegate itself
                // is passed as the async state so that the callback can call EndInvoke on it and
                // surface any exception.
                asyncEntryMthod.BeginInvoke(true, new AsyncCallback(EnumJobInformationEntryAsyncDelegateCallBack), asyncEntryMthod);
            }
        }

        /// <summary>
        /// 現在表示中のジョブの種類 or 取得対象のジョブ件数 の変更を発火契機とした
        /// 定期的ジョブ管理情報の取得 ONDEMAND起動用実装 (AsyncDelegate利用時のエントリ)
        /// ERRORハンドリングは、この点で行う
        /// </summary>
        private void EnumJobInformationEntry(bool isCommandProc)
        {
            // 非同期で取得処理をアボートする場合は、先ずアボートフラグをON
            if (isCommandProc)
            {
                // The abort lock is taken before the flag is raised and held until the enumeration
                // lock is acquired. A second on-demand request,
                // TerminateCurrentEnumJobInformationProc, EnableFunction and DisableFunction
                // therefore wait on it instead of lowering the flag early.
                System.Threading.Monitor.Enter(_abortEnumJobsLockObject);
                // Raising the flag makes IsCanceledEnumJobsFunction return true. A running
                // EnumJobInformation hands that function to the printer as its cancel callback, so
                // that fetch can return and free the enumeration lock.
                _enumJobsProcAbortFlag = true;
            }

            bool lockTaken = false;
            // Monitor.Enter sets lockTaken only once the lock is held, so the finally releases the
            // lock only when this thread owns it.
            try
            {
                // 情報取得を行っていたら、終了を待ち合わせる
                System.Threading.Monitor.Enter(_enumJobsLockObject, ref lockTaken);

                // 非同期コール完了（情報取得処理の占有が完了したので、アボートフラグを解除可能）
                if (isCommandProc)
                {
                    // Once this thread owns the enumeration lock, no other list fetch is running.
                    // The flag must be lowered now, because leaving it set would make the fetch
                    // below return at its first cancellation check.
                    _enumJobsProcAbortFlag = false;
                    System.Threading.Monitor.Exit(_abortEnumJobsLockObject);
                }

                // ジョブ情報取得
                if (isCommandProc)
                {
                    // The kind is recorded for the job operations: they abort only a Polling
                    // fetch, and EnumJobInformation makes only a Polling fetch wait for a running
                    // operation.
                    _currentUpdateJobInformationProcKind = JobInformationProcKind.Command;
                }
                else
                {
                    _currentUpdateJobInformationProcKind = JobInformationProcKind.Polling;
                }
                // EnumJobInformationの引数に渡す関数のReturn による各部の個別エラー処理は行わない 
                // -> Erroe情報は、イベント通知で制御側（呼び出し側）へ通知を行う
                EnumJobInformation(new CallBackEnumJobs(JobGottenCallBack), isCommandProc);
                // Reset to Non after a normal return. The finally below releases the enumeration
                // lock even if EnumJobInformation throws.
                _currentUpdateJobInformationProcKind = JobInformationProcKind.Non;
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_enumJobsLockObject);
                }
            }

            return;
        }

        /// <summary>
        /// ジョブ管理情報を取得する為の共通処理本体
        /// * EnumJobInformationを直接コールするのは、本クラスから発火したイベント処理の中でインスタンス。
        /// 　制御側からは、ONDEMAND起動の Public EnumJobInformationOnCommandEventの起動で対応すること
        /// </summary>
        /// <param name="enumJobsCallback">プリンター内部からのデータを受け取る為のデリゲート</param>
        /// <param name="isCommandProcces">情報取得が、定期的な取得処理か指示に基すか?</param>
        public void EnumJobInformation(CallBackEnumJobs enumJobsCallback, bool isCommandProcces)
        {
            // アボート要求等発生時には、即座にリターン
            if (IsCanceledEnumJobsFunction())
            {
                // A cancelled call returns before the Starting event, so listeners see neither
                // Starting nor an end state for it.
                return;
            }

            // イベント通知:　取得処理開始
            if (this.OnEnumJobsStartEnd != null)
            {
                // Raised synchronously on the thread running the fetch, which is a thread-pool
                // thread for on-demand fetches.
                OnEnumJobsStartEnd(this, new GettingStartEndEventArgs() { IsCommandProccess = isCommandProcces, State = JobManagerEnumJobState.Starting });
            }
            
            CallBackEnumJobs proccessCallBack = enumJobsCallback.Invoke;
            // IsCanceledEnumJobsFunction is handed to the printer as the cancel callback. This is
            // how the abort flag and _isThisValidate reach a fetch that is already inside a
            // printer call.
            CallBackIsCancelFunc isCancelCallBack = IsCanceledEnumJobsFunction;

            // Starts at -1 and is replaced only by a printer enumeration call. A fetch skipped for
            // cancellation, no printer, IsNoSelected or an unknown kind is judged at the end with
            // this initial value.
            int retCode = -1;

            // _enumJobsEvent is reset for the duration of the printer calls and set again in the
            // finally. DisableFunction's WaitOne on it therefore blocks until this fetch has left
            // the try block.
            try
            {
                // 時間が掛かるので、プリンターからデータ取得の間は、アボート可能とする
                _enumJobsEvent.Reset();

                // アボート要求、プリンター非接続時には、処理は行わない
                if (!IsCanceledEnumJobsFunction() && PrinterFactory.Instance.PrinterObj != null)
                {
                    _targetPrinterModelName = PrinterFactory.Instance.PrinterObj.DriverName;
                    // The model name and job kind are captured once per fetch. JobGottenCallBack
                    // parses every record with these snapshots, so changing CurJobkind mid-fetch
                    // does not change how this fetch's data is parsed.
                    _targetJobKind = CurJobkind;

                    // プリンターから情報を取得
                    if (this._currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
                    {
                        // A polling fetch waits here while a job operation holds _commandExcEvent
                        // reset. WaitOne on an AutoResetEvent consumes the signal, so the event is
                        // set again at once to let later waiters through.
                        this._commandExcEvent.WaitOne();
                        this._commandExcEvent.Set();
                    }

                    // Each listed kind maps to one printer enumeration call, which receives the
                    // display count, the record callback and the cancel callback.
                    switch (_targetJobKind)
                    {
                        case JobKindValue.IsNoSelected:
                            // 何もしないで抜ける
                            break;

                        case JobKindValue.IsJobsHistories:
                            retCode = PrinterFactory.Instance.PrinterObj.EnumHistoryOfJobs(CurJobDispSum, proccessCallBack, isCancelCallBack);
                            break;

                        case JobKindValue.IsJobsInHdd:
                            retCode = PrinterFactory.Instance.PrinterObj.EnumJobsInHDD(CurJobDispSum, proccessCallBack, isCancelCallBack);
                            break;

                        case JobKindValue.IsJobsInQue:
                            retCode = PrinterFactory.Instance.PrinterObj.EnumJobsInQueue(CurJobDispSum, proccessCallBack, isCancelCallBack);
                            break;

                        // Unknown kinds, like IsNoSelected, make no printer call but still produce
                        // the Starting event and an end event.
                        default:
                            // 何もしないで抜ける
                            break;
                    }
                   
                }
            }
            finally
            {
                _enumJobsEvent.Set();
            }

            // イベント通知:　取得処理終了
            if (this.OnEnumJobsStartEnd != null)
            {
                GettingStartEndEventArgs args = new GettingStartEndEventArgs() { IsCommandProccess = isCommandProcces, State = JobManagerEnumJobState.Ended };
                // The end state is Ended only when retCode equals CMDRC_NONE. Any other code is
                // reported as AbnormalEnded.
                if (retCode != FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
                {
                    args.State = JobManagerEnumJobState.AbnormalEnded;
                }
                // The end event is raised outside the try, after _enumJobsEvent is set. An
                // exception from a printer call propagates past it, so no end event follows the
                // Starting event in that case.
                OnEnumJobsStartEnd(this, args);
            }
        }

        /// <summary>
        /// ジョブ情報を取得した際のコールバック
        /// </summary>
        /// <param name="byteData">ジョブ情報の（DLLで定義されている独自形式の）データ</param>
        /// <param name="size">取得データのサイズ</param>
        /// <returns>ジョブ情報取得の中断の要否は、情報取得処理側に通知する</returns>
        public Boolean JobGottenCallBack(Byte[] byteData, Int32 size)
        {
            bool retval = false;

            // Each call parses one record from the byte array into a job information object.
            JobInformationCreator jobInfoCreator = new JobInformationCreator(byteData);

            // The kind and model captured at the start of the fetch are used here, not the current
            // CurJobkind.
            AbstractJobInformation jobInfo = jobInfoCreator.CreateJobInformation(_targetJobKind, _targetPrinterModelName);

            // 想定場面では、Nullはあり得ないけど、念のためCheck
            if (jobInfo != null)
            { 
                // 取得データをイベント通知を行う
                if (this.OnJobGotten != null)
                {
                    JobGetEventArgs args = new JobGetEventArgs() { JobInformationData = jobInfo };
                    // Subscribers run synchronously on the fetch thread before control returns to
                    // the printer enumeration, so a slow handler slows the enumeration.
                    OnJobGotten(this, args);
                }
                // True goes back to the printer enumeration when a record was parsed. False goes
                // back when the creator returned null.
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// EnumJobInformationをAsyncDelegateで呼び出す場合のエントリポイント
        /// </summary>
        /// <param name="ar">AsyncDelegateに対するポインタ</param>
        private void EnumJobInformationEntryAsyncDelegateCallBack(IAsyncResult ar)
        {
            // EnumJobInformationOnCommandEvent passed the delegate as the async state. EndInvoke
            // completes the call and rethrows any exception thrown by EnumJobInformationEntry.
            Action<bool> proccessDelegate = (Action<bool>)ar.AsyncState;
            try
            {
                proccessDelegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                // The exception is marshalled to the UI thread at Send priority and thrown there
                // as a new Exception. That exception copies the message and keeps the original as
                // its inner exception, so a worker failure appears on the UI thread rather than
                // being lost on the pool thread.
                Application.Current.Dispatcher.Invoke(
                    new System.Threading.SendOrPostCallback(
                        (object obj)=>
                        {
                            Exception e = (Exception)obj;
                            throw new Exception(e.Message, e);
                        }
                    ),
                    System.Windows.Threading.DispatcherPriority.Send,
                    ex
                );
            }
        }

        /// <summary>
        /// 特定ジョブ管理情報を取得する為の共通処理本体
        /// </summary>
        /// <param name="targetJobIDList">ジョブIDのリスト</param>
        public void EnumJobInformationSpecifiedJobID(List<UInt32> targetJobIDList)
        {
            // アボート要求等発生時には、即座にリターン
            if (IsCanceledEnumJobsFunction())
            {
                // Like EnumJobInformation, a cancelled or disabled instance returns before
                // touching the printer.
                return;
            }

            // Records from these lookups go to JobGottenSpecifiedJobIDCallBack and then to
            // OnJobGottenSpecifiedJobID, not to the list event.
            CallBackEnumJobs proccessCallBack = JobGottenSpecifiedJobIDCallBack;
            
            // アボート要求、プリンター非接続時には、処理は行わない
            if(!IsCanceledEnumJobsFunction() && PrinterFactory.Instance.PrinterObj != null)
            {
                // A separate lock serialises lookups by ID only with each other. They do not take
                // the enumeration lock, so they can run alongside a list fetch.
                bool lockTaken = false;
                try
                {
                    // 情報取得を行っていたら、終了を待ち合わせる
                    System.Threading.Monitor.Enter(_enumJobsSpecifiedJobIDLockObject, ref lockTaken);
                    try
                    {
                        // Reset while the lookups run so that DisableFunction's wait on this event
                        // blocks until the loop ends. The inner finally sets it again even if a
                        // lookup throws, for example on a null list.
                        _enumJobsSpecifiedJobIDEvent.Reset();

                        // IDs are looked up one at a time in list order, and an empty list makes
                        // no printer call. The printer's return values are not examined.
                        foreach (uint id in targetJobIDList)
                        {
                            // アボート要求等発生時には、逐次抜ける
                            if (IsCanceledEnumJobsFunction())
                            {
                                // Cancellation is checked between IDs, so an abort takes effect
                                // after the current lookup finishes and the remaining IDs are
                                // skipped.
                                break;
                            }

                            PrinterFactory.Instance.PrinterObj.GetJobInAllByJobID(proccessCallBack, id);
                        }
                    }
                    finally
                    {
                        _enumJobsSpecifiedJobIDEvent.Set();
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(_enumJobsSpecifiedJobIDLockObject);
                    }
                }
            }
        }

        /// <summary>
        /// 特定ジョブ情報を取得した際のコールバック
        /// </summary>
        /// <param name="byteData">ジョブ情報の（DLLで定義されている独自形式の）データ</param>
        /// <param name="size">取得データのサイズ</param>
        /// <returns>ジョブ情報取得の中断の要否は、情報取得処理側に通知する</returns>
        private Boolean JobGottenSpecifiedJobIDCallBack(Byte[] byteData, Int32 size)
        {
            bool retval = false;

            JobInformationCreator jobInfoCreator = new JobInformationCreator(byteData);

            // Unlike JobGottenCallBack, this parses with the current CurJobkind instead of the
            // snapshot. It still uses the model name captured by the latest list fetch, which is
            // null until a list fetch has reached the printer.
            AbstractJobInformation jobInfo = jobInfoCreator.CreateJobInformation(CurJobkind, _targetPrinterModelName);

            // 想定場面では、Nullはあり得ないけど、念のためCheck
            if (jobInfo != null)
            {
                // 取得データをイベント通知を行う
                if (this.OnJobGottenSpecifiedJobID != null)
                {
                    JobGetEventArgs args = new JobGetEventArgs() { JobInformationData = jobInfo };
                    OnJobGottenSpecifiedJobID(this, args);
                }
                // True goes back to the printer call when the record was parsed, otherwise false.
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 情報ジョブ取得の現在の取得処理を中断する
        /// </summary>
        private void TerminateCurrentEnumJobInformationProc()
        {
            // 先ずアボートフラグをON
            System.Threading.Monitor.Enter(_abortEnumJobsLockObject);
            // Same handshake as an on-demand fetch: raise the flag under the abort lock, wait for
            // the enumeration lock that the running fetch releases on return, then lower the flag.
            _enumJobsProcAbortFlag = true;

            bool lockTaken = false;
            try
            {
                // 情報取得を行っていたら、終了を待ち合わせる
                System.Threading.Monitor.Enter(_enumJobsLockObject, ref lockTaken);

                // 非同期コール完了（情報取得処理の占有が完了したので、アボートフラグを解除可能）
                _enumJobsProcAbortFlag = false;
                // Both locks are released without fetching. When this returns no list fetch is
                // running, although the next timer tick may start one immediately.
                System.Threading.Monitor.Exit(_abortEnumJobsLockObject);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_enumJobsLockObject);
                }
            }
        }

        /// <summary>
        /// ジョブ取得処理に割り込みを行っているか?
        /// </summary>
        /// <returns>処理の要否に関わらず、ジョブ取得を継続して良い場合はFalse</returns>
        private bool IsCanceledEnumJobsFunction()
        {
            bool isCanceled = false;

            // A disabled instance and a raised abort flag both count as cancelled. Both fields are
            // volatile because they are written and read on different threads (timer, thread-pool
            // and caller threads).
            if (!_isThisValidate || _enumJobsProcAbortFlag)
            {
                isCanceled = true;
            }

            return isCanceled;
        }

        #region ジョブオペレーション

        /// <summary>
        /// ジョブオペレーション処理の開始を通知
        /// </summary>
        /// <param name="state">ジョブオペレーション処理の種類</param>
        private void NotifyJobOperationEventStart(JobManagerProcessingState state)
        {
            if (this.OnJobOperationEvent != null)
            {
                // Raised synchronously on the caller's thread before the worker is queued, so
                // listeners see the start before any result.
                JobOperationEventArgs args = new JobOperationEventArgs() { IsEventStart = true, State = state };
                OnJobOperationEvent(this, args);
            }
        }

        /// <summary>
        /// ジョブオペレーション処理の終了を通知
        /// </summary>
        /// <param name="state">ジョブオペレーション処理の種類</param>
        /// <param name="jobOpeEventArg">ジョブオペレーション結果 (状態変化を来さない場合には、NULLを渡すとEventを発火させない)</param>
        private void NotifyJobOperationEventEnd(JobManagerProcessingState state, JobOperationEventArgs jobOpeEventArg)
        {
            // The completion callbacks pass a null result when the worker threw. That suppresses
            // the end event, so listeners then see a start with no matching end.
            if (this.OnJobOperationEvent != null && jobOpeEventArg != null)
            {
                jobOpeEventArg.IsEventStart = false;
                // The worker's result object is reused as the event args. Only the start flag and
                // the state are overwritten here.
                jobOpeEventArg.State = state;
                OnJobOperationEvent(this, jobOpeEventArg);
            }
        }

        /// <summary>
        /// ジョブオペレーション指示を受けた際のイベント発火
        /// 先頭へ移動
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        public void MoveToFirstCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント通知: 実行要求のジョブを実行 (処理開始)
            NotifyJobOperationEventStart(JobManagerProcessingState.Moving);

            // メソッド実行直後に排他用イベントをリセット
            _commandEvent.Reset();

            // 非同期実行
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessMethod = MoveToFirstOnCommand;
            // The worker runs on a thread-pool thread, and the delegate is passed as the async
            // state so MoveToFirstAsyncDelegateCallBack can call EndInvoke on it. _commandEvent,
            // reset just before, stays unsignalled until that callback's finally, which is what
            // DisableFunction waits for. Only DisableFunction waits on it, so operations are not
            // serialised against each other.
            proccessMethod.BeginInvoke(
                targetJobInfoList, 
                new AsyncCallback(MoveToFirstAsyncDelegateCallBack), 
                proccessMethod
            );
        }

        /// <summary>
        /// 先頭へ移動
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        /// <returns>ジョブオペレーションの結果</returns>
        private JobOperationEventArgs MoveToFirstOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            // MoveToFirstJobのコマンド仕様が止むを得ず特殊な為、処理順を入れ替える
            targetJobInfoList = Enumerable.Reverse(targetJobInfoList).ToList();

            // intraweb・Camellia問題解消に伴い、Contoroller向けの複数ジョブの依存関係がある場合の
            // 特別なIDのチェック処理は不要になった
            PrinterModelInformationFactory.CreatePrinterModelInformation(_targetPrinterModelName);
         
            // ジョブ情報取得の中断
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {
                // Only a polling fetch is aborted. An on-demand fetch is left to finish, and the
                // commands below are then sent alongside it.
                TerminateCurrentEnumJobInformationProc();
            }

            // SuccessedJobIDList collects the IDs of jobs for which the printer returned
            // CMDRC_NONE.
            JobOperationEventArgs retval = new JobOperationEventArgs();
            // The aggregate starts at CMDRC_NONE, so an empty job list reports CMDRC_NONE with no
            // successful IDs.
            int prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                // _commandExcEvent is reset while commands are sent, which holds any polling fetch
                // at its WaitOne in EnumJobInformation. The finally sets it again even when a
                // printer call throws.
                try
                {
                    // 時間が掛るので、アボート可能
                    this._commandExcEvent.Reset();

                    // プリンターへ指示
                    int ret = 0;
                    // The list was reversed above, so jobs are sent last to first: [A, B, C] is
                    // sent as C, B, A. Enumerable.Reverse followed by ToList builds a new list,
                    // leaving the caller's list in its original order.
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        ret = PrinterFactory.Instance.PrinterObj.MoveToFirstJob(jobInfo.JobId);
                        // The job's code is folded into the aggregate with ERROR ranked above
                        // JOBBLOCK and JOBBLOCK above NONE.
                        UpdateComanndProccessErrorCode(ret, ref prcResult);

                        if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
                        {
                            retval.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR)
                        {
                            // An ERROR stops the loop, so later jobs are not sent, while JOBBLOCK
                            // or another non-success code skips only that job. For example, NONE,
                            // JOBBLOCK, ERROR on jobs 1 to 3 of 4 reports ERROR, with job 1
                            // successful and job 4 never sent.
                            break;
                        }
                    }
                }
                finally
                {
                    // * 何某かの原因で例外が発生する可能性はある為
                    this._commandExcEvent.Set();
                }
            }
            else
            {
                // With no printer object nothing is sent and ERROR is reported with an empty
                // success list.
                prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
            }

            retval.ReturnCode = prcResult;

            return retval;
        }

        /// <summary>
        /// 先頭へ移動の実行結果
        /// </summary>
        /// <param name="ar">非同期実行に対するポインタ</param>
        private void MoveToFirstAsyncDelegateCallBack(IAsyncResult ar) 
        {
            // * 何某かの原因で例外が発生する可能性はある為
            JobOperationEventArgs retval = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessDelegate = (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                // EndInvoke returns the worker's result or rethrows its exception.
                retval = proccessDelegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                retval = null;
                // As in the fetch callback, the worker's exception is thrown again on the UI
                // thread wrapped in a new Exception. retval stays null, so no end event is raised
                // for this operation.
                Application.Current.Dispatcher.Invoke(
                    new System.Threading.SendOrPostCallback((object obj) =>
                    {
                        Exception e = (Exception)obj;
                        throw new Exception(e.Message, e);
                    }),
                    System.Windows.Threading.DispatcherPriority.Send,
                    ex
                );
            }
            finally
            {
                // Set in the finally whether or not the worker threw, which releases
                // DisableFunction's wait on _commandEvent.
                _commandEvent.Set();
            }

            // Called after _commandEvent is set. With a null retval, NotifyJobOperationEventEnd
            // raises nothing.
            NotifyJobOperationEventEnd(JobManagerProcessingState.Moving, retval);
        }

        /// <summary>
        /// ジョブオペレーション指示を受けた際のイベント発火
        /// 印刷依頼
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        /// <param name="copyNum">印刷部数</param>
        /// <param name="userName">ログインのユーザー名</param>
        public void PrintJobCommandEvent(List<AbstractJobInformation> targetJobInfoList, ushort copyNum, String userName)
        {
            // イベント通知: 実行要求のジョブを実行 (処理開始)
            NotifyJobOperationEventStart(JobManagerProcessingState.Printing);

            // メソッド実行直後に排他用イベントをリセット
            _commandEvent.Reset();

            // 非同期実行
            Func<List<AbstractJobInformation>, UInt16, String, JobOperationEventArgs> proccessMethod = PrintJobOnCommand;
            // Same pattern as MoveToFirstCommandEvent, with the copy count and user name passed
            // through to the worker. The Printing state is used for both the start and the end
            // event.
            proccessMethod.BeginInvoke(
                targetJobInfoList, copyNum, userName,
                new AsyncCallback(PrintJobAsyncDelegateCallBack),
                proccessMethod
            );
        }

        /// <summary>
        /// 印刷依頼
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        /// <param name="copyNum">印刷部数</param>
        /// <param name="userName">ログインのユーザー名</param>
        /// <returns>ジョブオペレーションの結果</returns>
        private JobOperationEventArgs PrintJobOnCommand(List<AbstractJobInformation> targetJobInfoList, UInt16 copyNum, String userName)
        {
            // ジョブ情報取得の中断
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {
                // Unlike move to first, printing keeps the caller's order, so jobs are sent first
                // to last.
                TerminateCurrentEnumJobInformationProc();
            }

            JobOperationEventArgs retval = new JobOperationEventArgs();
            int prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    // 時間が掛るので、アボート可能
                    this._commandExcEvent.Reset();

                    // プリンターへ指示
                    int ret = 0;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // copyNum and userName are sent unchanged with every job. No range check
                        // is made here, so a count of 0 is passed to the printer as it is.
                        ret = PrinterFactory.Instance.PrinterObj.PrintJob(jobInfo.JobId, copyNum, userName);
                        UpdateComanndProccessErrorCode(ret, ref prcResult);

                        if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
                        {
                            retval.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR)
                        {
                            // Same stop rule as the other operations: an ERROR leaves the
                            // remaining jobs unprinted, while a JOBBLOCK only leaves this job out
                            // of the success list.
                            break;
                        }
                    }
                }
                finally
                {
                    // * 何某かの原因で例外が発生する可能性はある為
                    this._commandExcEvent.Set();
                }
            }
            else
            {
                // With no printer object nothing is printed and ERROR is reported.
                prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
            }

            retval.ReturnCode = prcResult;

            return retval;
        }

        /// <summary>
        /// 印刷依頼の実行結果
        /// </summary>
        /// <param name="ar">非同期実行に対するポインタ</param>
        private void PrintJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            // * 何某かの原因で例外が発生する可能性はある為
            JobOperationEventArgs retval = null;
            
            Func<List<AbstractJobInformation>, UInt16, String, JobOperationEventArgs> proccessDelegate 
                    = (Func<List<AbstractJobInformation>, UInt16, String, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                retval = proccessDelegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                retval = null;
                Application.Current.Dispatcher.Invoke(
                    new System.Threading.SendOrPostCallback((object obj) =>
                    {
                        Exception e = (Exception)obj;
                        throw new Exception(e.Message, e);
                    }),
                    System.Windows.Threading.DispatcherPriority.Send,
                    ex
                );
            }
            finally
            {
                _commandEvent.Set();
            }

            // The end event carries the Printing state and the worker's success list and aggregate
            // code. It is skipped when the worker threw.
            NotifyJobOperationEventEnd(JobManagerProcessingState.Printing, retval);
        }



        /// <summary>
        /// ジョブオペレーション指示を受けた際のイベント発火
        /// 削除
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        public void DeleteJobCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント通知: 実行要求のジョブを実行 (処理開始)
            NotifyJobOperationEventStart(JobManagerProcessingState.Deleting);

            // メソッド実行直後に排他用イベントをリセット
            _commandEvent.Reset();

            // 非同期実行
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessMethod = DeleteJobOnCommand;
            // Identical flow to printing apart from the command and the Deleting state.
            // _commandEvent stays reset until DeleteJobAsyncDelegateCallBack runs.
            proccessMethod.BeginInvoke(
                targetJobInfoList, 
                new AsyncCallback(DeleteJobAsyncDelegateCallBack), 
                proccessMethod
            );
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        /// <returns>ジョブオペレーションの結果</returns>
        private JobOperationEventArgs DeleteJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            // ジョブ情報取得の中断
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {
                // A running polling fetch is pushed out before any job is deleted.
                TerminateCurrentEnumJobInformationProc();
            }

            JobOperationEventArgs retval = new JobOperationEventArgs();
            int prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    // 時間が掛るので、アボート可能
                    this._commandExcEvent.Reset();

                    // プリンターへ指示
                    int ret = 0;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // DeleteJob is the only per-job call. Error folding and the stop-on-ERROR
                        // rule are the same as in the other operations.
                        ret = PrinterFactory.Instance.PrinterObj.DeleteJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(ret, ref prcResult);

                        if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
                        {
                            retval.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    // * 何某かの原因で例外が発生する可能性はある為
                    this._commandExcEvent.Set();
                }
            }
            else
            {
                prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
            }

            retval.ReturnCode = prcResult;

            return retval;
        }

        /// <summary>
        /// 削除 の実行結果
        /// </summary>
        /// <param name="ar">非同期実行に対するポインタ</param>
        private void DeleteJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            // * 何某かの原因で例外が発生する可能性はある為
            JobOperationEventArgs retval = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessDelegate = (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                retval = proccessDelegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                retval = null;
                Application.Current.Dispatcher.Invoke(
                    new System.Threading.SendOrPostCallback((object obj) =>
                    {
                        Exception e = (Exception)obj;
                        throw new Exception(e.Message, e);
                    }),
                    System.Windows.Threading.DispatcherPriority.Send,
                    ex
                );
            }
            finally
            {
                _commandEvent.Set();
            }

            // The Deleting end event is raised only when the worker returned a result.
            NotifyJobOperationEventEnd(JobManagerProcessingState.Deleting, retval);
        }

        /// <summary>
        /// ジョブオペレーション指示を受けた際のイベント発火
        /// ホールド
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        public void HoldJobCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント通知: 実行要求のジョブを実行 (処理開始)
            NotifyJobOperationEventStart(JobManagerProcessingState.Holding);

            // メソッド実行直後に排他用イベントをリセット
            _commandEvent.Reset();

            // 非同期実行
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessMethod = HoldJobOnCommand;
            // Same asynchronous pattern with the Holding state. The worker's result reaches
            // listeners through HoldJobAsyncDelegateCallBack.
            proccessMethod.BeginInvoke(
                targetJobInfoList, 
                new AsyncCallback(HoldJobAsyncDelegateCallBack), 
                proccessMethod
            );
        }

        /// <summary>
        /// ホールド
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        /// <returns>ジョブオペレーションの結果</returns>
        private JobOperationEventArgs HoldJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            // ジョブ情報取得の中断
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {
                TerminateCurrentEnumJobInformationProc();
            }

            JobOperationEventArgs retval = new JobOperationEventArgs();
            int prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    // 時間が掛るので、アボート可能
                    this._commandExcEvent.Reset();

                    // プリンターへ指示
                    int ret = 0;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Jobs are held in list order. A job already blocked by the printer
                        // (JOBBLOCK) is skipped without stopping the loop.
                        ret = PrinterFactory.Instance.PrinterObj.HoldJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(ret, ref prcResult);

                        if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
                        {
                            retval.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if(ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    // * 何某かの原因で例外が発生する可能性はある為
                    this._commandExcEvent.Set();
                }
            }
            else
            {
                prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
            }

            retval.ReturnCode = prcResult;

            return retval;
        }

        /// <summary>
        /// ホールド の実行結果
        /// </summary>
        /// <param name="ar">非同期実行に対するポインタ</param>
        private void HoldJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            // * 何某かの原因で例外が発生する可能性はある為
            JobOperationEventArgs retval = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessDelegate = (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                retval =proccessDelegate.EndInvoke(ar);
            }
            catch(Exception ex)
            {
                retval = null;
                Application.Current.Dispatcher.Invoke(
                    new System.Threading.SendOrPostCallback((object obj) =>
                    { 
                        Exception e = (Exception)obj;
                        throw new Exception(e.Message, e);
                    }),
                    System.Windows.Threading.DispatcherPriority.Send,
                    ex
                );
            }
            finally                   
            {
                // Set in the finally so DisableFunction is not left waiting after a failed hold.
                _commandEvent.Set();
            }

            NotifyJobOperationEventEnd(JobManagerProcessingState.Holding, retval);
        }

        /// <summary>
        /// ジョブオペレーション指示を受けた際のイベント発火
        /// ホールド解除
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        public void HoldJobCancelCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント通知: 実行要求のジョブを実行 (処理開始)
            NotifyJobOperationEventStart(JobManagerProcessingState.HoldCanceling);

            // メソッド実行直後に排他用イベントをリセット
            _commandEvent.Reset();

            // 非同期実行
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessMethod = HoldCancelJobOnCommand;
            // Same asynchronous pattern with the HoldCanceling state.
            proccessMethod.BeginInvoke(
                targetJobInfoList, 
                new AsyncCallback(HoldCancelJobAsyncDelegateCallBack), 
                proccessMethod
            );
        }

        /// <summary>
        /// ホールド解除
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        /// <returns>ジョブオペレーションの結果</returns>
        private JobOperationEventArgs HoldCancelJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            // ジョブ情報取得の中断
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {
                TerminateCurrentEnumJobInformationProc();
            }

            JobOperationEventArgs retval = new JobOperationEventArgs();
            int prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    // 時間が掛るので、アボート可能
                    this._commandExcEvent.Reset();

                    // プリンターへ指示
                    int ret = 0;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Jobs are released in list order. Only CMDRC_NONE adds a job's ID to the
                        // success list.
                        ret = PrinterFactory.Instance.PrinterObj.HoldCancelJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(ret, ref prcResult);

                        if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
                        {
                            retval.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    // * 何某かの原因で例外が発生する可能性はある為
                    this._commandExcEvent.Set();
                }
            }
            else
            {
                prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
            }

            retval.ReturnCode = prcResult;

            return retval;
        }

        /// <summary>
        /// ホールド解除 の実行結果
        /// </summary>
        /// <param name="ar">非同期実行に対するポインタ</param>
        private void HoldCancelJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            // * 何某かの原因で例外が発生する可能性はある為
            JobOperationEventArgs retval = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessDelegate = (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                retval = proccessDelegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                retval = null;
                Application.Current.Dispatcher.Invoke(
                    new System.Threading.SendOrPostCallback((object obj) =>
                    {
                        Exception e = (Exception)obj;
                        throw new Exception(e.Message, e);
                    }),
                    System.Windows.Threading.DispatcherPriority.Send,
                    ex
                );
            }
            finally
            {
                _commandEvent.Set();
            }

            NotifyJobOperationEventEnd(JobManagerProcessingState.HoldCanceling, retval);
        }

        /// <summary>
        /// ジョブオペレーション指示を受けた際のイベント発火
        /// ジョブキャンセル
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        public void JobCancelCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント通知: 実行要求のジョブを実行 (処理開始)
            NotifyJobOperationEventStart(JobManagerProcessingState.Canceling);

            // メソッド実行直後に排他用イベントをリセット
            _commandEvent.Reset();

            // 非同期実行
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessMethod = CancelJobOnCommand;
            // Same asynchronous pattern with the Canceling state.
            proccessMethod.BeginInvoke(
                targetJobInfoList, 
                new AsyncCallback(CancelJobAsyncDelegateCallBack), 
                proccessMethod
            );
        }

        /// <summary>
        /// ジョブキャンセル
        /// </summary>
        /// <param name="targetJobInfoList">対象jobIDのリスト</param>
        /// <returns>ジョブオペレーションの結果</returns>
        private JobOperationEventArgs CancelJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            // ジョブ情報取得の中断
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {
                TerminateCurrentEnumJobInformationProc();
            }

            JobOperationEventArgs retval = new JobOperationEventArgs();
            int prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    // 時間が掛るので、アボート可能
                    this._commandExcEvent.Reset();

                    // プリンターへ指示
                    int ret = 0;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Each job is cancelled in list order. The first ERROR ends the loop, and
                        // the aggregate then reports ERROR even if earlier jobs succeeded.
                        ret = PrinterFactory.Instance.PrinterObj.CancelJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(ret, ref prcResult);

                        if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
                        {
                            retval.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (ret == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    // * 何某かの原因で例外が発生する可能性はある為
                    this._commandExcEvent.Set();
                }
            }
            else
            {
                prcResult = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
            }

            retval.ReturnCode = prcResult;

            return retval;
        }

        /// <summary>
        /// ジョブキャンセル の実行結果
        /// </summary>
        /// <param name="ar">非同期実行に対するポインタ</param>
        private void CancelJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            // * 何某かの原因で例外が発生する可能性はある為
            JobOperationEventArgs retval = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> proccessDelegate = (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                retval = proccessDelegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                retval = null;
                Application.Current.Dispatcher.Invoke(
                    new System.Threading.SendOrPostCallback((object obj) =>
                    {
                        Exception e = (Exception)obj;
                        throw new Exception(e.Message, e);
                    }),
                    System.Windows.Threading.DispatcherPriority.Send,
                    ex
                );
            }
            finally
            {
                _commandEvent.Set();
            }

            // The Canceling end event carries the success list, so listeners can tell which jobs
            // were cancelled before any ERROR stopped the loop.
            NotifyJobOperationEventEnd(JobManagerProcessingState.Canceling, retval);
        }

        /// <summary>
        /// 複数ジョブへのオペレーション実行時、単一ジョブの実行で発生したプリンターからの返り値を考慮して、
        /// 総和としてのErrorCodeを更新する
        /// </summary>
        /// <param name="curErr">更新対象のエラーコード</param>
        /// <param name="finalErr">更新されている状況下でのエラーコード</param>
        private void UpdateComanndProccessErrorCode(int curErr, ref int finalErr)
        {
            // Only ERROR and JOBBLOCK can raise the aggregate. A per-job NONE or any other code
            // leaves finalErr unchanged.
            if (curErr == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR)
            {
                switch (finalErr)
                {
                    // ERROR is the highest level and is kept.
                    case FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR:
                    {
                        // 何もしない
                        break;
                    }
                    // NONE is raised to ERROR even when earlier jobs succeeded.
                    case FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE:
                    {
                        // プリンターからのエラー優先（ジョブブロックでプリンターからエラーの場合には、成功がある場合にも取れる）
                        finalErr = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
                        break;
                    }
                    // JOBBLOCK is raised to ERROR. For example, NONE, JOBBLOCK, ERROR gives NONE,
                    // then JOBBLOCK, then ERROR.
                    case FujiXeroxDDSDK.CommandReturnCodes.CMDRC_JOBBLOCK:
                    {
                        // プリンターからのエラー優先（ジョブブロックでプリンターからエラーの場合には、成功がある場合にも取れる）
                        finalErr = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR;
                        break;
                    }
                    // An aggregate holding any other code is left unchanged, even by an ERROR.
                    default:
                    {
                        break;
                    }
                }
            }
            else if (
                curErr == FujiXeroxDDSDK.CommandReturnCodes.CMDRC_JOBBLOCK
            )
            {
                switch (finalErr)
                {
                    case FujiXeroxDDSDK.CommandReturnCodes.CMDRC_JOBBLOCK:
                    // A JOBBLOCK never lowers an existing ERROR, and a repeated JOBBLOCK keeps
                    // JOBBLOCK.
                    case FujiXeroxDDSDK.CommandReturnCodes.CMDRC_ERROR:    // プリンターからのエラーを隠して、仮想のエラーで集約はできないので、ジョブブロックからもエラー成り得る
                    {
                        // 何もしない
                        break;
                    }
                    case FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE:
                    {
                        // ジョブブロック優先
                        finalErr = FujiXeroxDDSDK.CommandReturnCodes.CMDRC_JOBBLOCK;
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
        }
        #endregion // ジョブオペレーション

        #region Dispose

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            // ジョブタイマーのDispose
            if (_jobTimer != null)
            {
                // The timer is disposed first so it stops starting polling fetches before the
                // shutdown below.
                _jobTimer.Dispose();
                _jobTimer = null;
            }

            // 各機能の停止
            DisableFunction();

            // 各オブジェクトのDispose
            _commandEvent.Dispose();
            // The events are disposed only after DisableFunction has returned normally, that is,
            // after it has seen each of the three events it waits on signalled.
            _commandExcEvent.Dispose();
            _enumJobsEvent.Dispose();
            _enumJobsSpecifiedJobIDEvent.Dispose();
        }

        /// <summary>
        /// 機能停止
        /// </summary>
        public void DisableFunction()
        {
            // ジョブ管理情報取得の中断
            _isThisValidate = false;
            // _isThisValidate is cleared before the lock is tried, so cancellation checks and
            // timer ticks stop new work even while this waits. The abort lock is tried for at most
            // MAX_WAIT_TIME.
            if (System.Threading.Monitor.TryEnter(_abortEnumJobsLockObject, DefineConstants.MAX_WAIT_TIME))
            {
                try
                {
                    // The flag is left raised on return. Only EnableFunction and the abort
                    // handshakes lower it, so fetches and lookups stay cancelled until then.
                    _enumJobsProcAbortFlag = true;
                    // Waits for a list fetch to leave its try block. The event is set again at
                    // once because WaitOne consumed the signal. The waits run one after another,
                    // so with the lock attempt the total can reach four times MAX_WAIT_TIME.
                    if (_enumJobsEvent.WaitOne(DefineConstants.MAX_WAIT_TIME))
                    {
                        _enumJobsEvent.Set();
                    }
                    else
                    {
                        throw new TimeoutException();
                    }
                    // Waits for a job operation's completion callback. _commandExcEvent is not
                    // waited on here.
                    if (_commandEvent.WaitOne(DefineConstants.MAX_WAIT_TIME))
                    {
                        _commandEvent.Set();
                    }
                    else
                    {
                        throw new TimeoutException();
                    }
                    // Waits for a running lookup by ID to finish its loop.
                    if (_enumJobsSpecifiedJobIDEvent.WaitOne(DefineConstants.MAX_WAIT_TIME))
                    {
                        _enumJobsSpecifiedJobIDEvent.Set();
                    }
                    else
                    {
                        throw new TimeoutException();
                    }
                }
                finally
                {
                    // The abort lock is released even after a timeout, so a failed disable does
                    // not block a later EnableFunction or on-demand fetch.
                    System.Threading.Monitor.Exit(_abortEnumJobsLockObject);
                }
            }
            else
            {
                // Thrown when the abort lock was not obtained in time. At that point only
                // _isThisValidate has been changed.
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// 機能開始
        /// </summary>
        public void EnableFunction()
        {
            // _isThisValidate is set before the lock is taken. The polling timer is not restarted
            // here.
            _isThisValidate = true;

            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(_abortEnumJobsLockObject, ref lockTaken);
                // Lowered under the abort lock, so this waits while an abort handshake is in
                // progress. Afterwards IsCanceledEnumJobsFunction returns false again and fetches
                // and lookups can run.
                _enumJobsProcAbortFlag = false;
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_abortEnumJobsLockObject);
                }
            }
        }

        #endregion
    }
}
