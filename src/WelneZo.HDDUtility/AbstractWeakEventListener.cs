/*
 * Base class for listeners that get their events through WeakEventTriggeredManager: it keeps the
 * source it was built for, and it unregisters itself from the manager when disposed. An explicit
 * Dispose removes it with RemoveListener. If the object is finalized instead, Dispose(false) only
 * sets the flag, and the finalizer asks the manager to prune dead listeners for the source.
 * Subclasses implement ReceiveWeakEvent and may override Dispose(bool), but they must call the
 * base so the flag and unregistration still run.
 */
using System;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// 弱参照イベントリスナー
    /// </summary>
    /// <typeparam name="TSource">リスナの取得先クラス</typeparam>
    /// <typeparam name="TEventArgs">EventArgsの派生クラス</typeparam>
    internal abstract class AbstractWeakEventListener<TSource,TEventArgs>
        : IWeakEventListenerEx<TEventArgs>, System.Windows.IWeakEventListener, IDisposable
        where TSource : class ,IHaveEventHandler<TEventArgs>
        where TEventArgs : EventArgs
    {
        #region メンバー変数
        /// <summary>Disposedしたか判定するフラグ</summary>
        private bool _disposed;

        /// <summary>イベントの取得先</summary>
        private IHaveEventHandler<TEventArgs> _eventSource;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="source">イベントの取得先</param>
        public AbstractWeakEventListener(TSource source)
        {
            _disposed = false;
            // The source comes from the subclass constructor and is never replaced, because the
            // setter is private.
            EventSource = source;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~AbstractWeakEventListener()
        {
            // Runs only when Dispose was not called, since Dispose suppresses finalization; here
            // the manager is not told to remove this listener directly.
            Dispose(false);
            // リストからイベントリスナ消滅しているものを取り除く
            WeakEventTriggeredManager<TSource, TEventArgs>.RemoveNullReferenceListener(EventSource);
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // このインスタンスへのアクセスが、他のスレッドによってブロックされないようにするため
            lock (this)
            {
                // Repeated or concurrent calls stop here, so RemoveListener runs at most once per
                // instance.
                if (_disposed) return;
                _disposed = true;

                // Skipped on the finalizer path, where the manager is instead asked to drop dead
                // references.
                if (disposing)
                {
                    // 呼ばれた側がイベントハンドラを削除リストに加える
                    WeakEventTriggeredManager<TSource, TEventArgs>.RemoveListener(this);
                }
            }
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already unregistered the listener, so the finalizer and its
            // pruning step are skipped.
            GC.SuppressFinalize(this);
        }
        #endregion


        #region IWeakEventListener Members
        /// <summary>
        /// Returns true when the subclass handled the event; Printer returns false for any manager
        /// type other than its own.
        /// </summary>
        public abstract bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e);
        #endregion

        
        #region プロパティ
        /// <summary>
        /// イベントの取得先プロパティ
        /// </summary>
        public IHaveEventHandler<TEventArgs> EventSource
        {
            get { return _eventSource; }
            private set { _eventSource = value; }
        }
        #endregion
    }
}
