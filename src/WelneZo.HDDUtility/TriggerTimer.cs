/*
 * Periodic timer that raises two events on a thread-pool thread: the interface event
 * EventTriggered, which WeakEventTriggeredManager subscribes to, and the public OnTimeHasCome.
 * StartTimer fires at once and then every Interval milliseconds. Each callback suspends the timer
 * while handlers run and re-arms it for a full interval afterwards, so the gap is counted from the
 * end of the previous run. Stop, hold and restart share _timerLock, so they cannot interleave with
 * each other or with the re-arm.
 */
using System;
using System.Threading;

namespace WelneZo.HDDUtility
{
    /// <summary>
    ///アタッチ,監視ジョブ情報自動リフレッシュ用のタイマー
    /// </summary>
    class TriggerTimer : IDisposable, IHaveEventHandler<EventArgs>
    {
        private Timer _timer;
        private readonly object _timerLock = new object();//停止とコールバックからの再設定の排他
        public event EventHandler<EventArgs> OnTimeHasCome;
        private long _interval;
        public long Interval
        {
            get { return _interval; }
            set{_interval = value;}
        }
        /// <summary>
        /// Starts as an empty delegate so NotifyTimeEvent can invoke it without a null check.
        /// </summary>
        private event EventHandler<EventArgs> _timeHasCome = delegate(object sender, EventArgs e) { };
        event EventHandler<EventArgs> IHaveEventHandler<EventArgs>.EventTriggered
        {
            add { lock (_timeHasCome) _timeHasCome += value; }
            remove { lock (_timeHasCome) _timeHasCome -= value; }
        }
        public TriggerTimer(long intervalTime)
        {
            _interval = intervalTime;
        }
        public void StartTimer()
        {
            TimerCallback timerDelegate = new TimerCallback(NotifyTimeEvent);
            // A due time of 0 runs the first callback immediately; with Interval 40000 the next
            // run comes 40000 ms after that callback's handlers finish.
            _timer = new Timer(timerDelegate, this, 0, _interval);//開始
        }
        public void StopTimer()
        {
            lock (_timerLock)
            {
                if(_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }
        public void HoldTimer()
        {
            ChangeTimer(Timeout.Infinite, Timeout.Infinite);//停止
        }
        public void RestartTimer()
        {
            ChangeTimer(0, _interval);//実行
        }
        public void RestartTimerAfterInterval()
        {
            ChangeTimer(_interval, _interval);//設定した間隔実行
        }
        private void ChangeTimer(long dueTime, long period)
        {
            lock (_timerLock)
            {
                // After StopTimer has cleared the field, hold and restart calls do nothing,
                // including the re-arm at the end of a callback that was already running.
                if (_timer != null)
                {
                    _timer.Change(dueTime, period);
                }
            }
        }
        /// <summary>
        /// Setting Interval alone does not touch a running timer; this method stores the value and
        /// restarts with due time 0, so one tick fires right away.
        /// </summary>
        public void IntervalChange(int interval)
        {
            this.Interval = interval;
            RestartTimer();
        }
        private void NotifyTimeEvent(object state)
        {
            HoldTimer();//まだ実行が終わっていない場合は次の実行を停止する
            ((TriggerTimer)state)._timeHasCome(state, new EventArgs());
            if (null != ((TriggerTimer)state).OnTimeHasCome)
            {
                ((TriggerTimer)state).OnTimeHasCome(state, null);
            }
            RestartTimerAfterInterval();
        }
        public void Dispose()
        {
            this.StopTimer();
        }
    }
}
