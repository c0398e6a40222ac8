/*
 * Coordinates background fetching of printer job lists with user commands that print, delete,
 * hold, release or cancel jobs through PrinterFactory.Instance.PrinterObj. A fetch enters through
 * UpdateJobInformationEntry, started either by a polling timer or by a command-driven refresh, and
 * _updateLockObject lets only one run at a time; each parsed job reaches subscribers through
 * JobGetedCallBack. Commands run as delegates on the thread pool and report through
 * OnJobOperationEvent. A command-driven refresh raises _enumJobsProcAbortFlag so the running fetch
 * stops through its cancel callback. Four AutoResetEvents start signaled and are reset while their
 * kind of work runs, so DisableFunction can wait for all work to finish before Dispose releases
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// ジョブ情報の取得、および、ジョブ操作系の制御(COperateMainCtrlクラスの機能をマネジメントする)
    /// 操作が重なった場合の動作定義:
    /// ジョブ情報の取得中に、印刷や削除操作が要求された場合：
    ///　　ジョブ情報の取得処理を中断し、印刷や削除動作を優先させます。
    ///　　印刷や削除動作時に、ジョブ情報の取得操作要求が発生した場合:
    ///     印刷や削除操作が完了するまで、取得操作を抑止させる。
    /// </summary>
    internal class JobManager : IDisposable
    {
        /// <summary>
        /// Held for the whole of one fetch started through UpdateJobInformationEntry, and also
        /// taken briefly by TerminateCurrentUpdateJobInformationProc. Polling and command-driven
        /// refreshes queue on it.
        /// </summary>
        private object _updateLockObject = new object();
        /// <summary>
        /// Guards the abort-flag handshake. Every method here that takes both locks takes this one
        /// before _updateLockObject, so no two threads can each hold one lock while waiting for the
        /// other. DisableFunction and EnableFunction also take it around their flag changes.
        /// </summary>
        private object _abortUpdateLockObject = new object();
        /// <summary>
        /// Lets only one UpdateJobInformationSpecifiedJobIDs loop run at a time.
        /// </summary>
        private object _updateSpecifiedJobIDsLockObject = new object();

        /// <summary>
        /// Starts signaled and is reset for the length of a fetch in UpdateJobInformation, so
        /// DisableFunction can wait on it to know no fetch is running. Because it is auto-reset, a
        /// successful WaitOne uses up the signal, which is why each waiter calls Set again right
        /// after.
        /// </summary>
        private AutoResetEvent _updateJobInfoEvent = new AutoResetEvent(true);
        /// <summary>
        /// Works the same way as _updateJobInfoEvent, but covers the loop in
        /// UpdateJobInformationSpecifiedJobIDs.
        /// </summary>
        private AutoResetEvent _updateJobInfoSpecifiedJobIDsEvent = new AutoResetEvent(true);
        /// <summary>
        /// Reset when a command is dispatched and set in the finally block of that command's async
        /// callback. It therefore stays unsignaled from the request until completion, even when the
        /// work threw. DisableFunction waits on it.
        /// </summary>
        private AutoResetEvent _commandEvent = new AutoResetEvent(true);
        /// <summary>
        /// Reset only while a command's loop over printer calls runs. A polling fetch waits on it
        /// before calling the printer, so user commands get the printer first, then Sets it again
        /// to restore the signal its wait used up.
        /// </summary>
        private AutoResetEvent _commandExcEvent = new AutoResetEvent(true);

        /// <summary>
        /// DisableFunction clears this and EnableFunction sets it. While it is false,
        /// IsCanceledEnumJobsFunction reports cancellation, which stops both the main fetch and the
        /// specified-ID loop.
        /// </summary>
        private bool _isThisValidate = true;

        #region ジョブ情報取得用のタイマー関係
        /// <summary>
        /// Created by StartJobTimer. Each tick calls GetJobInformationOnTimeEvent, which runs a
        /// polling fetch. It is null before the first start and again after Dispose.
        /// </summary>
        private TriggerTimer _jobTimer; // ジョブ情報取得用のタイマー
        /// <summary>
        /// ジョブ情報の取得処理の割り込み管理の種類
        /// </summary>
        private enum JobInformationProcKind
        {
            /// <summary>
            /// 該当なし
            /// </summary>
            Non = 0,
            /// <summary>
            /// ポーリングによる、処理の割り込み管理
            /// </summary>
            Polling = 1,
            /// <summary>
            /// 印刷、削除等のコマンドによる、処理割り込み管理
            /// </summary>
            Command = 2,
        }
        /// <summary>
        /// ターゲットプリンタのモデル名
        /// </summary>
        private string _targetPrinterModelName;
        /// <summary>
        /// 取得中のジョブの種類 (取得中に種類が変わっても、取得したデータはこの種類で解析する)
        /// </summary>
        private JobKindValue _targetJobKind;
        /// <summary>
        /// 現在処理中のジョブ詳細情報取得の割り込み管理の種類
        /// </summary>
        private JobInformationProcKind _currentUpdateJobInformationProcKind = JobInformationProcKind.Non;

        /// <summary>
        /// 現在処理中のジョブ列挙処理の中断フラグ
        /// </summary>
        private bool _enumJobsProcAbortFlag;

        /// <summary>
        /// Raised from JobGetedCallBack once for each job record that parses into a non-null
        /// AbstractJobInformation during a main-list fetch.
        /// </summary>
        public event Action<object, JobGetEventArgs> OnJobGeted;
        /// <summary>
        /// Raised for records fetched by UpdateJobInformationSpecifiedJobIDs; it plays the same
        /// role as OnJobGeted for that loop.
        /// </summary>
        public event Action<object, JobGetEventArgs> OnJobGetedSpecifiedJobIDs;
        /// <summary>
        /// Raised at the start and at the end of each UpdateJobInformation call that is not already
        /// cancelled on entry. The end event carries AbnormalEnded unless the printer fetch
        /// returned 0.
        /// </summary>
        public event Action<object, GettingStartEndEventArgs> OnGettingStartEnd;

        /// <summary>
        /// Raised with IsEventStart true when a command is issued. It is raised again with
        /// IsEventStart false and the command's results when the command completes, unless its work
        /// threw.
        /// </summary>
        public event Action<object, JobOperationEventArgs> OnJobOperationEvent;
        #endregion

        /// <summary>
        /// Read when each fetch starts, where it is copied into _targetJobKind. The specified-ID
        /// callback also reads it at parse time.
        /// </summary>
        private JobKindValue _curjobkind;
        /// <summary>
        /// ジョブの種類の設定値を取得、もしくは、設定する
        /// </summary>
        public JobKindValue CurJobkind
        {
            get { return _curjobkind; }
            set
            {
                _curjobkind = value;
                // Changing the kind starts a command-driven refresh on a pool thread. That refresh
                // aborts any fetch in progress, so the list for the new kind is fetched without
                // waiting for the old one to finish. The setter does not wait for the refresh.
                GetJobInformationOnCommandEvent(true);
            }
        }

        private int _curJobDispSum;
        /// <summary>
        /// ジョブ情報取得数の設定値、もしくは、設定する
        /// </summary>
        public int CurJobDispSum
        {
            get { return _curJobDispSum; }
            set
            {
                _curJobDispSum = value;
                // Starts the same command-driven refresh as the CurJobkind setter, so the next
                // fetch call receives the new count.
                GetJobInformationOnCommandEvent(true);
            }
        }

        /// <summary>
        /// The interval handed to TriggerTimer. Its first value comes from the application
        /// settings.
        /// </summary>
        private int _curJobGetSpan = WelneZo.Cymbal.Properties.Settings.Default.JobGetIntervalDefault;
        /// <summary>
        /// ジョブ情報取得のタイミング時間の設定値を取得、もしくは、設定する
        /// </summary>
        public int CurJobGetSpan
        {
            get { return _curJobGetSpan; }
            set
            {
                _curJobGetSpan = value;
                // If StartJobTimer has not run yet, the new value is only stored and takes effect
                // when the timer is created.
                if (_jobTimer != null)
                {
                    _jobTimer.IntervalChange(_curJobGetSpan);
                }
            }
        }

        #region タイマー関係の処理
        /// <summary>
        /// ジョブ情報取得用タイマーをスタートさせる
        /// </summary>
        public void StartJobTimer()
        {
            //  初期ロードの場合対策
            if (_jobTimer != null)
            {
                // A restart stops and discards the previous timer before building a new one with
                // the current _curJobGetSpan.
                _jobTimer.StopTimer();
                _jobTimer = null;
            }
            // インターバル時間のセット
            _jobTimer = new TriggerTimer(_curJobGetSpan);
            // イベントの設定
            _jobTimer.OnTimeHasCome += new Action<object, EventArgs>(GetJobInformationOnTimeEvent);
            // タイマースタート
            _jobTimer.StartTimer();
        }
        /// <summary>
        /// タイマー設定時刻到達イベント。ジョブ情報を取得するイベントです
        /// </summary>
        /// <param name="theTimer">タイマー</param>
        /// <param name="ea">引数</param>
        public void GetJobInformationOnTimeEvent(Object theTimer, EventArgs ea)
        {
            // Runs on the timer's calling thread as a polling refresh: isRefreshData is false and
            // no abort is requested. It therefore waits behind any fetch already holding
            // _updateLockObject instead of interrupting it.
            UpdateJobInformationEntry(false, false);
        }
        /// <summary>
        /// コマンド処理起因のジョブ情報取得イベント
        /// </summary>
        /// <param name="isRefreshData">リフレッシュ操作か否か</param>
        public void GetJobInformationOnCommandEvent(bool isRefreshData)
        {
            // 処理を別スレッドで動作させ、中断可能な状態とする。
            Action<bool, bool> work = new Action<bool, bool>(UpdateJobInformationEntry);
            // The work runs on a thread-pool thread through the delegate's BeginInvoke, so the
            // caller, such as a property setter, returns without waiting on the update lock. The
            // delegate itself is passed as the async state so the callback can call EndInvoke on
            // it.
            work.BeginInvoke(isRefreshData, true, new AsyncCallback(UpdateJobInfoAsyncDelegateCallBack), work);
        }
        /// <summary>
        /// ジョブ取得開始のエントリー
        /// </summary>
        /// <param name="isRefreshData">リフレッシュ操作か否か</param>
        /// <param name="isCommandProc">コマンド処理か否か</param>
        private void UpdateJobInformationEntry(bool isRefreshData, bool isCommandProc)
        {
            // ロック
            if (isCommandProc)
            {   // 現在処理中のジョブ列挙取得の中断を要求
                // Command path: take the abort lock first, then raise the abort flag. The fetch
                // that holds _updateLockObject then sees IsCanceledEnumJobsFunction return true,
                // which is also its cancel callback to the printer object, and returns early,
                // freeing the update lock.
                Monitor.Enter(_abortUpdateLockObject);
                _enumJobsProcAbortFlag = true;
            }
            bool lockWasTaken = false;
            try
            {
                // A polling caller blocks here until the current fetch ends. A command caller
                // blocks only until the fetch it aborted has returned.
                Monitor.Enter(_updateLockObject, ref lockWasTaken);
                if (isCommandProc)
                {   // 現在処理中のジョブ列挙取得の中断フラグを解除
                    // Holding the update lock means the old fetch has finished, so the flag is
                    // cleared before this thread's own fetch begins; otherwise the new fetch would
                    // cancel itself at once. A second command caller waits on the abort lock until
                    // it is released here, and then aborts this fetch in the same way.
                    _enumJobsProcAbortFlag = false;
                    Monitor.Exit(_abortUpdateLockObject);
                }
                if (isCommandProc)
                {   // 割り込み種別はコマンド起因
                    // UpdateJobInformation and the command workers read this kind. A polling fetch
                    // yields to running commands, and a command stops a polling fetch before
                    // touching the printer.
                    _currentUpdateJobInformationProcKind = JobInformationProcKind.Command;
                }
                else
                {   // 割り込み種別はポーリング起因
                    _currentUpdateJobInformationProcKind = JobInformationProcKind.Polling;
                }
                // JobGetedCallBack receives each job record. isRefreshData fills
                // UpdateJobInformation's second parameter, so it is the value reported as
                // IsCommandProccess in the start and end events.
                UpdateJobInformation(JobGetedCallBack, isRefreshData);
                // Set back to Non after the fetch returns, so commands issued afterwards skip the
                // termination step.
                _currentUpdateJobInformationProcKind = JobInformationProcKind.Non;
            }
            finally
            {
                // Exit only when Enter reported the lock as taken, so a monitor that was never
                // entered is not released.
                if (lockWasTaken)
                {
                    Monitor.Exit(_updateLockObject);
                }
            }
        }
        /// <summary>
        /// 別スレッドで動作している、現在処理中のジョブ取得の終了を要求する
        /// </summary>
        /// <remarks>普通に待っても、次回からデッドロックの可能性有り</remarks>
        private void TerminateCurrentUpdateJobInformationProc()
        {
            // 以下の順序でデッドロックを未然に防ぐ
            Monitor.Enter(_abortUpdateLockObject);
            // With the abort lock held, raise the flag and then wait for the update lock. That
            // lock can be taken only after the running fetch has seen the flag and returned. It is
            // released at once, so this method starts no fetch of its own. The lock order matches
            // the command path of UpdateJobInformationEntry.
            _enumJobsProcAbortFlag = true;
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_updateLockObject, ref lockWasTaken);
                // The flag is cleared before the abort lock is released, so the next fetch is not
                // cancelled by this request.
                _enumJobsProcAbortFlag = false;
                Monitor.Exit(_abortUpdateLockObject);
            }
            finally
            {
                if (lockWasTaken)
                {
                    Monitor.Exit(_updateLockObject);
                }
            }
        }
        /// <summary>
        /// 非同期処理の結果を受け取るコールバック
        /// </summary>
        /// <param name="ar">ジョブ取得の非同期処理結果</param>
        private void UpdateJobInfoAsyncDelegateCallBack(IAsyncResult ar)
        {
            // AsyncState carries the delegate passed to BeginInvoke. EndInvoke is called on that
            // same delegate to complete the call and to receive any exception thrown by
            // UpdateJobInformationEntry.
            Action<bool, bool> asyncWork = (Action<bool, bool>)ar.AsyncState;
            try
            {
                asyncWork.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                // An exception from the pool thread is thrown again on the UI dispatcher at Send
                // priority. It keeps the original message and wraps the original as its inner
                // exception.
                App.Current.Dispatcher.Invoke((SendOrPostCallback)((object obj) =>
                { throw new Exception(((Exception)obj).Message, (Exception)obj); }),
                System.Windows.Threading.DispatcherPriority.Send, ex);
            }
        }

        #endregion

        /// <summary>
        /// ジョブ取得処理
        /// </summary>
        /// <param name="enumJobsCallback">ジョブ取得完了時のコールバック関数</param>
        /// <param name="isCommandProcces">コマンド処理か否か</param>
        public void UpdateJobInformation(CallBackEnumJobs enumJobsCallback, bool isCommandProcces)
        {
            // Returns before any start event when cancellation is already in effect, either
            // because the manager is disabled or an abort is pending. In that case subscribers see
            // neither a start nor an end event.
            if (IsCanceledEnumJobsFunction())
            {
                return;
            }
            if (OnGettingStartEnd != null)
            {   // ジョブ情報取得中状態の通知
                OnGettingStartEnd(this, new GettingStartEndEventArgs() { IsCommandProccess = isCommandProcces, State = JobManagerEnumJobState.Starting });
            }
            // プリンタ機能呼び出し用コールバック
            CallBackEnumJobs enumJobsCallBack = new CallBackEnumJobs(enumJobsCallback);
            // Both callbacks go to the printer object. The first receives each job record, and the
            // second lets the printer stop early when cancellation is requested.
            CallBackIsCancelFunc isCancelCallBack = new CallBackIsCancelFunc(IsCanceledEnumJobsFunction);
            // Stays -1 when nothing is fetched: on cancellation, with no printer object, or for
            // IsNoSelected or an unknown kind. Those cases end with AbnormalEnded; for example,
            // IsNoSelected produces Starting followed by AbnormalEnded.
            int ret = -1;
            try
            {
                // Unsignaled while the printer is in use. The finally block signals it again even
                // if the printer call throws, so DisableFunction does not wait out its full
                // timeout.
                _updateJobInfoEvent.Reset();
                if (IsCanceledEnumJobsFunction() == false && PrinterFactory.Instance.PrinterObj != null)
                {
                    // The model name and job kind are captured once, so JobGetedCallBack parses
                    // every record of this run with the same values even if CurJobkind changes
                    // partway through.
                    _targetPrinterModelName = PrinterFactory.Instance.PrinterObj.DriverName;
                    _targetJobKind = CurJobkind;
                    if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
                    {   // ポーリングで実行している場合、操作を妨げないため、印刷等の処理を優先させる
                        // A polling fetch waits here until no command loop is running. WaitOne
                        // uses up the auto-reset signal, so Set restores it at once for commands
                        // and other waiters.
                        _commandExcEvent.WaitOne();
                        _commandExcEvent.Set();
                    }
                    switch (_targetJobKind)
                    {
                        case JobKindValue.IsNoSelected:
                            break;
                        case JobKindValue.IsJobsHistories:
                            ret = PrinterFactory.Instance.PrinterObj.EnumHistoryOfJobs(_curJobDispSum, enumJobsCallBack, isCancelCallBack);
                            break;
                        case JobKindValue.IsJobsInHdd:
                            ret = PrinterFactory.Instance.PrinterObj.EnumJobsInHDD(_curJobDispSum, enumJobsCallBack, isCancelCallBack);
                            break;
                        case JobKindValue.IsJobsInQue:
                            ret = PrinterFactory.Instance.PrinterObj.EnumJobsInQueue(_curJobDispSum, enumJobsCallBack, isCancelCallBack);
                            break;
                        default:
                            break;
                    }
                }
            }
            finally
            {
                _updateJobInfoEvent.Set();
            }

            // The end notification is sent even when the fetch returned a failure code. It is
            // skipped only if something above threw.
            if (OnGettingStartEnd != null)
            {   // 完了通知、もしくは、異常終了通知
                GettingStartEndEventArgs arg = new GettingStartEndEventArgs() { IsCommandProccess = isCommandProcces, State = JobManagerEnumJobState.Ended };
                if (ret != 0)
                {
                    arg.State = JobManagerEnumJobState.AbnormalEnded;
                }
                OnGettingStartEnd(this, arg);
            }
        }
        public void UpdateJobInformationSpecifiedJobIDs(List<uint> targetJobIDList)
        {
            // Runs on the caller's thread without the main update lock, so it can overlap a
            // main-list fetch. It does nothing when cancellation is in effect or there is no
            // printer object.
            if (IsCanceledEnumJobsFunction() == false && PrinterFactory.Instance.PrinterObj != null)
            {
                // プリンタ機能呼び出し用コールバック
                CallBackEnumJobs enumJobsCallBack = new CallBackEnumJobs(JobGetedCallBackForUpdateSpecifiedJobIDs);

                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(_updateSpecifiedJobIDsLockObject, ref lockWasTaken);
                    // Unsignaled while the loop runs and signaled again in finally, so
                    // DisableFunction can wait on it.
                    _updateJobInfoSpecifiedJobIDsEvent.Reset();
                    foreach (uint item in targetJobIDList)
                    {
                        // Cancellation is checked before each job ID, so a disable or abort
                        // request skips the remaining lookups while the ID already in progress
                        // completes. An empty list makes no printer calls.
                        if (IsCanceledEnumJobsFunction())
                        {
                            break;
                        }
                        PrinterFactory.Instance.PrinterObj.GetJobInAllByJobID(enumJobsCallBack, item);
                    }
                }
                finally
                {
                    _updateJobInfoSpecifiedJobIDsEvent.Set();
                    if (lockWasTaken)
                    {
                        Monitor.Exit(_updateSpecifiedJobIDsLockObject);
                    }
                }
            }
        }

        public bool JobGetedCallBackForUpdateSpecifiedJobIDs(byte[] byteData, int size)
        {
            // Parses with CurJobkind as it is at callback time, not with a captured kind. The
            // model name comes from the most recent main fetch and is null if none has run. size
            // is not used. Returns true only when the record parses into a job object.
            bool ret = false;
            JobInformationCreator creator = new JobInformationCreator(byteData);
            AbstractJobInformation jobInfo = creator.CreateJobInformation(CurJobkind, _targetPrinterModelName);
            if (jobInfo != null)
            {
                if (OnJobGetedSpecifiedJobIDs != null)
                {
                    OnJobGetedSpecifiedJobIDs(this, new JobGetEventArgs() { JobInformationData = jobInfo });
                }
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// ジョブメイン画面表示用のジョブ取得用のコールバック関数。
        /// Jobを取得した時に呼ばれる。
        /// </summary>
        /// <param name="byteData">ジョブ情報</param>
        /// <param name="size">byteDataのサイズ(バイト数)</param>
        /// <returns>true：継続、false：打ち切り</returns>
        public bool JobGetedCallBack(byte[] byteData, int size)
        {
            // Uses _targetJobKind, captured when this fetch started. Following the documented
            // contract, a false return for a record that does not parse tells the printer object
            // to stop the fetch.
            bool ret = false;
            JobInformationCreator creator = new JobInformationCreator(byteData);
            AbstractJobInformation jobInfo = creator.CreateJobInformation(_targetJobKind, _targetPrinterModelName);
            if (jobInfo != null)
            {
                if (OnJobGeted != null)
                {
                    OnJobGeted(this, new JobGetEventArgs() { JobInformationData = jobInfo });
                }

                ret = true;
            }
            return ret;
        }

        #region その他、事後印刷等の操作
        /// <summary>
        /// ジョブ列挙を取り消すかを判定する
        /// </summary>
        /// <returns>
        /// true:取り消しが必要、false:取り消し不要
        /// </returns>
        public bool IsCanceledEnumJobsFunction()
        {
            // True when the manager is disabled or an abort of the running fetch has been
            // requested. It is read without a lock, both on entry and through the printer object's
            // cancel callback.
            bool ret = false;
            if (_isThisValidate == false || this._enumJobsProcAbortFlag == true)
            {   // 機能を取り消しが必要
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// コマンド処理(事後印刷等)操作開始の通知
        /// </summary>
        private void NotifyJobOperationEventStart(JobManagerProcessingState state)
        {
            // Sent on the caller's thread before the work is queued.
            if (OnJobOperationEvent != null)
            {
                JobOperationEventArgs arg = new JobOperationEventArgs() { IsEventStart = true, State = state };
                OnJobOperationEvent(this, arg);
            }
        }
        /// <summary>
        /// コマンド処理(事後印刷等)操作終了の通知
        /// </summary>
        private void NotifyJobOperationEventEnd(JobManagerProcessingState state, JobOperationEventArgs jobOpeEventArg)
        {
            // A null argument means the command's work threw. The end event is then not raised,
            // even though the start event was.
            if (OnJobOperationEvent != null && jobOpeEventArg != null)
            {
                jobOpeEventArg.IsEventStart = false;
                jobOpeEventArg.State = state;
                OnJobOperationEvent(this, jobOpeEventArg);
            }
        }
        /// <summary>
        /// 事後印刷に係る実行命令
        /// </summary>
        /// <param name="targetJobInfoList">事後印刷対象リスト</param>
        /// <param name="copyNum">印刷部数</param>
        /// <param name="userName">処理を実行するユーザ名（リモート印刷時に発生する可能性有り）</param>
        public void PrintJobCommandEvent(List<AbstractJobInformation> targetJobInfoList, ushort copyNum, string userName)
        {
            // イベント開始の通知
            NotifyJobOperationEventStart(JobManagerProcessingState.Printing);
            // 命令実行排他ブロック用のイベント解除
            _commandEvent.Reset();
            // 印刷
            Func<List<AbstractJobInformation>, ushort, string, JobOperationEventArgs> asyncWork =
                new Func<List<AbstractJobInformation>, ushort, string, JobOperationEventArgs>(PrintJobOnCommand);
            // The start is announced and _commandEvent is reset before the work is queued, so a
            // DisableFunction call made meanwhile already sees a command outstanding.
            // PrintJobOnCommand runs on a pool thread, and PrintJobAsyncDelegateCallBack completes
            // it.
            asyncWork.BeginInvoke(targetJobInfoList, copyNum, userName, new AsyncCallback(PrintJobAsyncDelegateCallBack), asyncWork);
        }
        /// <summary>
        /// 事後印刷の処理(非同期実行)
        /// </summary>
        /// <param name="targetJobInfoList">事後印刷対象リスト</param>
        /// <param name="copyNum">印刷部数</param>
        /// <param name="userName">処理を実行するユーザ名（リモート印刷時に発生する可能性有り）</param>
        /// <returns>操作結果のイベント情報</returns>
        private JobOperationEventArgs PrintJobOnCommand(List<AbstractJobInformation> targetJobInfoList, ushort copyNum, string userName)
        {
            // A polling fetch in progress is stopped and waited for before printing, so the
            // command does not compete with it for the printer.
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {   // 切断状態による影響を低減するため、印刷及びジョブ取得の連続処理中は
                // その時点の今のジョブ列挙取得状態を終了しておく
                TerminateCurrentUpdateJobInformationProc();
            }
            JobOperationEventArgs arg = new JobOperationEventArgs();
            // エラーコード
            int finalErrorCode = 0;
            // ストレスなくボタン等の操作を有効とするため、印刷操作中のジョブ取得を中断する
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    // Reset before the first printer call and set in finally, so polling fetches
                    // are held in UpdateJobInformation until this loop ends, even if a printer
                    // call throws.
                    _commandExcEvent.Reset();
                    int lastErrorCode;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Every job is printed with the same copy count and user name.
                        // UpdateComanndProccessErrorCode combines the codes: results 0, -2, 0 give
                        // ReturnCode -2, with the first and third IDs listed as successful.
                        lastErrorCode = PrinterFactory.Instance.PrinterObj.PrintJob(jobInfo.JobId, copyNum, userName);
                        UpdateComanndProccessErrorCode(lastErrorCode, ref finalErrorCode);
                        if (lastErrorCode == 0)
                        {
                            arg.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (lastErrorCode == -1)
                        {
                            // A -1 result ends the loop so no further jobs are tried, while other
                            // failure codes move on to the next job. For example, results 0 then
                            // -1 with a third job pending give ReturnCode -1, one successful ID,
                            // and an untouched third job.
                            break;
                        }
                    }
                }
                finally
                {
                    _commandExcEvent.Set();
                }
            }
            else
            {
                // Without a printer object, no job is attempted and the result reports -1.
                finalErrorCode = -1;
            }
            arg.ReturnCode = finalErrorCode;
            return arg;
        }
        /// <summary>
        /// 事後印刷の処理結果を受け取るための非同期コールバック処理
        /// </summary>
        /// <param name="ar">非同期処理のオブジェクト</param>
        private void PrintJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            JobOperationEventArgs jobOpeEventArg = null;
            Func<List<AbstractJobInformation>, ushort, string, JobOperationEventArgs> asyncWork =
                (Func<List<AbstractJobInformation>, ushort, string, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                // EndInvoke returns the JobOperationEventArgs built by PrintJobOnCommand, or
                // throws the exception its work raised.
                jobOpeEventArg = asyncWork.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                jobOpeEventArg = null;
                App.Current.Dispatcher.Invoke((SendOrPostCallback)((object obj) =>
                { throw new Exception(((Exception)obj).Message, (Exception)obj); }),
                System.Windows.Threading.DispatcherPriority.Send, ex);
            }
            finally
            {
                // Signaled whether or not the work threw, so DisableFunction is not left waiting
                // on a failed command.
                _commandEvent.Set();
            }
            // Runs after _commandEvent is set, so a subscriber reacting to the end event finds no
            // command outstanding.
            NotifyJobOperationEventEnd(JobManagerProcessingState.Printing, jobOpeEventArg);
        }
        /// <summary>
        /// ジョブ削除に係る実行命令
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ削除対象リスト</param>
        public void DeleteJobCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント開始の通知
            NotifyJobOperationEventStart(JobManagerProcessingState.Deleting);
            // 命令実行排他ブロック用のイベント解除
            _commandEvent.Reset();
            // ジョブ削除
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                new Func<List<AbstractJobInformation>, JobOperationEventArgs>(DeleteJobOnCommand);
            // Follows the same dispatch order as PrintJobCommandEvent, with DeleteJobOnCommand as
            // the work and DeleteJobAsyncDelegateCallBack as the completion.
            asyncWork.BeginInvoke(targetJobInfoList, new AsyncCallback(DeleteJobAsyncDelegateCallBack), asyncWork);
        }
        /// <summary>
        /// ジョブ削除の処理(非同期実行)
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ削除対象リスト</param>
        /// <returns>操作結果のイベント情報</returns>
        private JobOperationEventArgs DeleteJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {   // 切断状態による影響を低減するため、印刷及びジョブ取得の連続処理中は
                // その時点の今のジョブ列挙取得状態を終了しておく
                TerminateCurrentUpdateJobInformationProc();
            }
            JobOperationEventArgs arg = new JobOperationEventArgs();
            // エラーコード
            int finalErrorCode = 0;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    _commandExcEvent.Reset();
                    int lastErrorCode;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Uses the same loop and error combining as printing, calling DeleteJob
                        // for each job ID; a -1 result skips the remaining deletions.
                        lastErrorCode = PrinterFactory.Instance.PrinterObj.DeleteJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(lastErrorCode, ref finalErrorCode);
                        if (lastErrorCode == 0)
                        {
                            arg.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (lastErrorCode == -1)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    _commandExcEvent.Set();
                }
            }
            else
            {
                finalErrorCode = -1;
            }
            arg.ReturnCode = finalErrorCode;
            return arg;
        }
        /// <summary>
        /// ジョブ削除の処理結果を受け取るための非同期コールバック処理
        /// </summary>
        /// <param name="ar">非同期処理のオブジェクト</param>
        private void DeleteJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            JobOperationEventArgs jobOpeEventArg = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                jobOpeEventArg = asyncWork.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                jobOpeEventArg = null;
                App.Current.Dispatcher.Invoke((SendOrPostCallback)((object obj) =>
                { throw new Exception(((Exception)obj).Message, (Exception)obj); }),
                System.Windows.Threading.DispatcherPriority.Send, ex);
            }
            finally
            {
                // Signaled even when the delete work threw, before the end event goes out.
                _commandEvent.Set();
            }
            NotifyJobOperationEventEnd(JobManagerProcessingState.Deleting, jobOpeEventArg);
        }
        /// <summary>
        /// 保留に係る実行命令
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ保留対象リスト</param>
        public void HoldJobCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント開始の通知
            NotifyJobOperationEventStart(JobManagerProcessingState.Holding);
            // 命令実行排他ブロック用のイベント解除
            _commandEvent.Reset();
            // ジョブ保留
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                new Func<List<AbstractJobInformation>, JobOperationEventArgs>(HoldJobOnCommand);
            // Follows the same dispatch order for holding jobs: HoldJobOnCommand does the work and
            // HoldJobAsyncDelegateCallBack completes it.
            asyncWork.BeginInvoke(targetJobInfoList, new AsyncCallback(HoldJobAsyncDelegateCallBack), asyncWork);
        }
        /// <summary>
        /// ジョブ保留の処理(非同期実行)
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ保留対象リスト</param>
        /// <returns>操作結果のイベント情報</returns>
        private JobOperationEventArgs HoldJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {   // 切断状態による影響を低減するため、印刷及びジョブ取得の連続処理中は
                // その時点の今のジョブ列挙取得状態を終了しておく
                TerminateCurrentUpdateJobInformationProc();
            }
            JobOperationEventArgs arg = new JobOperationEventArgs();
            // エラーコード
            int finalErrorCode = 0;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    _commandExcEvent.Reset();
                    int lastErrorCode;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Calls HoldJob for each job ID under the same rules: 0 lists the ID as
                        // successful, -1 stops the loop, and -2 continues.
                        lastErrorCode = PrinterFactory.Instance.PrinterObj.HoldJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(lastErrorCode, ref finalErrorCode);
                        if (lastErrorCode == 0)
                        {
                            arg.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (lastErrorCode == -1)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    _commandExcEvent.Set();
                }
            }
            else
            {
                finalErrorCode = -1;
            }
            arg.ReturnCode = finalErrorCode;
            return arg;
        }
        /// <summary>
        /// ジョブ保留の処理結果を受け取るための非同期コールバック処理
        /// </summary>
        /// <param name="ar">非同期処理のオブジェクト</param>
        private void HoldJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            JobOperationEventArgs jobOpeEventArg = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                jobOpeEventArg = asyncWork.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                jobOpeEventArg = null;
                App.Current.Dispatcher.Invoke((SendOrPostCallback)((object obj) =>
                { throw new Exception(((Exception)obj).Message, (Exception)obj); }),
                System.Windows.Threading.DispatcherPriority.Send, ex);
            }
            finally
            {
                _commandEvent.Set();
            }
            NotifyJobOperationEventEnd(JobManagerProcessingState.Holding, jobOpeEventArg);
        }
        /// <summary>
        /// 保留解除に係る実行命令
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ保留解除対象リスト</param>
        public void HoldJobCancelCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント開始の通知
            NotifyJobOperationEventStart(JobManagerProcessingState.HoldCanceling);
            // 命令実行排他ブロック用のイベント解除
            _commandEvent.Reset();
            // ジョブ保留解除
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                new Func<List<AbstractJobInformation>, JobOperationEventArgs>(HoldCancelJobOnCommand);
            // Follows the same dispatch order for releasing held jobs through
            // HoldCancelJobOnCommand and HoldCancelJobAsyncDelegateCallBack.
            asyncWork.BeginInvoke(targetJobInfoList, new AsyncCallback(HoldCancelJobAsyncDelegateCallBack), asyncWork);
        }
        /// <summary>
        /// ジョブ保留解除の処理(非同期実行)
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ保留対象リスト</param>
        /// <returns>操作結果のイベント情報</returns>
        private JobOperationEventArgs HoldCancelJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {   // 切断状態による影響を低減するため、印刷及びジョブ取得の連続処理中は
                // その時点の今のジョブ列挙取得状態を終了しておく
                TerminateCurrentUpdateJobInformationProc();
            }
            JobOperationEventArgs arg = new JobOperationEventArgs();
            // エラーコード
            int finalErrorCode = 0;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    _commandExcEvent.Reset();
                    int lastErrorCode;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Calls HoldCancelJob for each job ID, with the same success list and
                        // stop-on-minus-one rule as the other commands.
                        lastErrorCode = PrinterFactory.Instance.PrinterObj.HoldCancelJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(lastErrorCode, ref finalErrorCode);
                        if (lastErrorCode == 0)
                        {
                            arg.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (lastErrorCode == -1)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    _commandExcEvent.Set();
                }
            }
            else
            {
                finalErrorCode = -1;
            }
            arg.ReturnCode = finalErrorCode;
            return arg;
        }
        /// <summary>
        /// ジョブ保留解除の処理結果を受け取るための非同期コールバック処理
        /// </summary>
        /// <param name="ar">非同期処理のオブジェクト</param>
        private void HoldCancelJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            JobOperationEventArgs jobOpeEventArg = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                jobOpeEventArg = asyncWork.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                jobOpeEventArg = null;
                App.Current.Dispatcher.Invoke((SendOrPostCallback)((object obj) =>
                { throw new Exception(((Exception)obj).Message, (Exception)obj); }),
                System.Windows.Threading.DispatcherPriority.Send, ex);
            }
            finally
            {
                _commandEvent.Set();
            }
            NotifyJobOperationEventEnd(JobManagerProcessingState.HoldCanceling, jobOpeEventArg);
        }
        /// <summary>
        /// ジョブ印刷中断に係る実行命令
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ印刷中断リスト</param>
        public void JobCancelCommandEvent(List<AbstractJobInformation> targetJobInfoList)
        {
            // イベント開始の通知
            NotifyJobOperationEventStart(JobManagerProcessingState.Canceling);
            // 命令実行排他ブロック用のイベント解除
            _commandEvent.Reset();
            // ジョブ印刷中断
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                new Func<List<AbstractJobInformation>, JobOperationEventArgs>(CancelJobOnCommand);
            // Follows the same dispatch order for cancelling jobs through CancelJobOnCommand and
            // CancelJobAsyncDelegateCallBack.
            asyncWork.BeginInvoke(targetJobInfoList, new AsyncCallback(CancelJobAsyncDelegateCallBack), asyncWork);
        }
        /// <summary>
        /// ジョブ印刷中断の処理(非同期実行)
        /// </summary>
        /// <param name="targetJobInfoList">ジョブ印刷中断リスト</param>
        /// <returns>操作結果のイベント情報</returns>
        private JobOperationEventArgs CancelJobOnCommand(List<AbstractJobInformation> targetJobInfoList)
        {
            if (_currentUpdateJobInformationProcKind == JobInformationProcKind.Polling)
            {   // 切断状態による影響を低減するため、印刷及びジョブ取得の連続処理中は
                // その時点の今のジョブ列挙取得状態を終了しておく
                TerminateCurrentUpdateJobInformationProc();
            }
            JobOperationEventArgs arg = new JobOperationEventArgs();
            // エラーコード
            int finalErrorCode = 0;
            if (PrinterFactory.Instance.PrinterObj != null)
            {
                try
                {
                    _commandExcEvent.Reset();
                    int lastErrorCode;
                    foreach (AbstractJobInformation jobInfo in targetJobInfoList)
                    {
                        // Calls CancelJob for each job ID, with the same success list and
                        // stop-on-minus-one rule as the other commands.
                        lastErrorCode = PrinterFactory.Instance.PrinterObj.CancelJob(jobInfo.JobId);
                        UpdateComanndProccessErrorCode(lastErrorCode, ref finalErrorCode);
                        if (lastErrorCode == 0)
                        {
                            arg.SuccessedJobIDList.Add(jobInfo.JobId);
                        }
                        else if (lastErrorCode == -1)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    _commandExcEvent.Set();
                }
            }
            else
            {
                finalErrorCode = -1;
            }
            arg.ReturnCode = finalErrorCode;
            return arg;
        }
        /// <summary>
        /// ジョブ印刷中断の処理結果を受け取るための非同期コールバック処理
        /// </summary>
        /// <param name="ar">非同期処理のオブジェクト</param>
        private void CancelJobAsyncDelegateCallBack(IAsyncResult ar)
        {
            JobOperationEventArgs jobOpeEventArg = null;
            Func<List<AbstractJobInformation>, JobOperationEventArgs> asyncWork =
                (Func<List<AbstractJobInformation>, JobOperationEventArgs>)ar.AsyncState;
            try
            {
                jobOpeEventArg = asyncWork.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                jobOpeEventArg = null;
                App.Current.Dispatcher.Invoke((SendOrPostCallback)((object obj) =>
                { throw new Exception(((Exception)obj).Message, (Exception)obj); }),
                System.Windows.Threading.DispatcherPriority.Send, ex);
            }
            finally
            {
                // Signaled even when the cancel work threw, so DisableFunction can proceed.
                _commandEvent.Set();
            }
            NotifyJobOperationEventEnd(JobManagerProcessingState.Canceling, jobOpeEventArg);
        }
        /// <summary>
        /// 操作を一つでも失敗した場合は失敗ステータスとするルールに従い、操作エラーコードを集計する
        /// </summary>
        /// <param name="curErr">操作の結果</param>
        /// <param name="finalErr">累積のエラーコード</param>
        private void UpdateComanndProccessErrorCode(int curErr, ref int finalErr)
        {
            // 切断＞プリンタ機能失敗＞正常終了　の優先順位
            if (curErr == -1)
            {   // 正常、もしくは、プリンタ機能失敗のものが含まれていた場合切断とみなす
                // Priority runs -1 over -2 over 0. Once -1 is recorded it is never replaced, and
                // -2 replaces only 0. Codes other than -1 and -2 leave finalErr unchanged. For
                // example, results 0, -2, -1 move finalErr from 0 to -2 to -1.
                switch (finalErr)
                {
                    case -1:
                        break;
                    case 0:
                    case -2:
                        finalErr = -1;
                        break;
                }
            }
            else if (curErr == -2)
            {   // 正常のものが含まれていた場合プリンタ機能失敗とみなす
                switch (finalErr)
                {
                    case -2:
                    case -1:
                        break;
                    case 0:
                        finalErr = -2;
                        break;
                }
            }
        }
        #endregion

        public void DisableFunction()
        {
            // Clearing the valid flag first makes IsCanceledEnumJobsFunction return true at once,
            // so running fetches and specified-ID loops start winding down while this method
            // waits.
            _isThisValidate = false;
            // Waits up to 60000 ms for the abort lock, which a command-driven refresh holds while
            // it waits for the update lock. Each of the three event waits below has its own
            // 60-second limit, so the worst case is about 240 seconds before a TimeoutException.
            if (Monitor.TryEnter(_abortUpdateLockObject, 60000))
            {
                try
                {
                    // The abort flag stays set after this method returns, until EnableFunction or
                    // a later command-driven entry clears it.
                    _enumJobsProcAbortFlag = true;
                    // Each wait succeeds only when that kind of work is idle. Set restores the
                    // signal the wait used up, so later waiters and the next reset-and-set cycle
                    // behave as before.
                    if (_updateJobInfoEvent.WaitOne(60000))
                    {
                        _updateJobInfoEvent.Set();
                    }
                    else
                    {
                        // Any timeout throws and leaves the remaining events unchecked; the
                        // finally block still releases the abort lock.
                        throw new TimeoutException();
                    }
                    if (_commandEvent.WaitOne(60000))
                    {
                        _commandEvent.Set();
                    }
                    else
                    {
                        throw new TimeoutException();
                    }
                    if (_updateJobInfoSpecifiedJobIDsEvent.WaitOne(60000))
                    {
                        _updateJobInfoSpecifiedJobIDsEvent.Set();
                    }
                    else
                    {
                        throw new TimeoutException();
                    }
                }
                finally
                {
                    Monitor.Exit(_abortUpdateLockObject);
                }
            }
            else
            {
                throw new TimeoutException();
            }
        }

        public void EnableFunction()
        {
            // The valid flag is set again and then the abort flag is cleared under the abort lock,
            // so the next polling or command fetch runs normally. The timer is not restarted here.
            _isThisValidate = true;
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_abortUpdateLockObject, ref lockWasTaken);
                _enumJobsProcAbortFlag = false;
            }
            finally
            {
                if (lockWasTaken)
                {
                    Monitor.Exit(_abortUpdateLockObject);
                }
            }
        }

        public void Dispose()
        {
            // The timer is disposed first so that no new polling tick starts while DisableFunction
            // waits for outstanding work.
            if (_jobTimer != null)
            {
                _jobTimer.Dispose();
                _jobTimer = null;
            }
            this.DisableFunction();
            // The events are disposed only after DisableFunction has seen each one signaled. If it
            // throws TimeoutException, these lines are not reached.
            _commandEvent.Dispose();
            _commandExcEvent.Dispose();
            _updateJobInfoEvent.Dispose();
            _updateJobInfoSpecifiedJobIDsEvent.Dispose();
        }
    }
}
