/*
 * Lets listeners receive a source's EventTriggered without the source holding strong references to
 * them. WeakEventTriggeredManager, one per TSource/TEventArgs pair, subscribes to a source when
 * WPF's weak event machinery starts listening. It forwards each event through DeliverEvent to the
 * listener's ReceiveWeakEvent. AbstractWeakEventListener registers with the manager through
 * EventSource and unregisters on Dispose; if it is collected instead, its finalizer asks the
 * manager to purge dead entries.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WelneZo.Cymbal
{
    // --------------------------------
    // コンポーネント  ： WeakEventTriggeredManager
    //
    // 概  要          ： イベントマネージャクラス
    // 備  考          ： なし
    // --------------------------------
    internal sealed class WeakEventTriggeredManager<TSource, TEventArgs> : WeakEventManager
        where TSource : class, IHaveEventHandler<TEventArgs>
        where TEventArgs : EventArgs
    {

        // 静的なメンバ
        static volatile WeakEventTriggeredManager<TSource, TEventArgs> _manager;

        // 保護メンバ関数 -------------------

        // 購読
        protected override void StartListening(Object source)
        {
            TSource target = source as TSource;
            // WeakEventManager calls this when the first listener for a source is added; the
            // manager's handler is the only strong subscription on that source.
            target.EventTriggered += new EventHandler<TEventArgs>(this.OnEventTriggered);
        }

        // 購読解除
        protected override void StopListening(Object source)
        {
            TSource target = source as TSource;
            // A new delegate over the same method and target compares equal to the one added in
            // StartListening, so this removes it.
            target.EventTriggered -= new EventHandler<TEventArgs>(this.OnEventTriggered);
        }

        #region パブリック静的メンバ

        // リスナー登録
        public static void AddListener(IWeakEventListenerEx<TEventArgs> listener)
        {
            WeakEventTriggeredManager<TSource, TEventArgs>.CurrentManager.ProtectedAddListener(listener.EventSource, listener);
        }

        // リスナー登録解除
        public static void RemoveListener(IWeakEventListenerEx<TEventArgs> listener)
        {
            WeakEventTriggeredManager<TSource, TEventArgs>.CurrentManager.ProtectedRemoveListener(listener.EventSource, listener);
        }

        // リスナー登録解除 (ナルリファレンス用: 消滅したリスナーの削除を予約し、残りがなければ購読を解除する)
        public static void RemoveNullReferenceListener(IHaveEventHandler<TEventArgs> source)
        {
            // The source argument is not used; ScheduleCleanup queues a purge of entries whose
            // listeners were collected, and the purge stops listening to sources left with no
            // listeners.
            WeakEventTriggeredManager<TSource, TEventArgs>.CurrentManager.ScheduleCleanup();
        }
        #endregion

        //! イベントを受け取り、イベントとセンダを渡す
        void OnEventTriggered(object sender, EventArgs e)
        {
            this.DeliverEvent(sender, e);
        }

        #region プロパティ

        // 静的なプロパティ
        static WeakEventTriggeredManager<TSource, TEventArgs> CurrentManager
        {
            get
            {
                // Each closed generic type has its own static field, so different source or
                // argument types get separate managers.
                if (_manager == null)
                {
                    Type managerType = typeof(WeakEventTriggeredManager<TSource, TEventArgs>);
                    _manager = new WeakEventTriggeredManager<TSource, TEventArgs>();
                    // SetCurrentManager registers the instance with WPF under its type, so the
                    // base class can find it later.
                    WeakEventTriggeredManager<TSource, TEventArgs>.SetCurrentManager(managerType, _manager);
                }
                return _manager;
            }
        }
        #endregion

        #region デフォルトコンストラクタ
        public WeakEventTriggeredManager() { }
        #endregion
    }


    // --------------------------------
    // コンポーネント  ： AbstractWeakEventListener
    //
    // 概  要          ： リスナー抽像化クラス
    // 備  考          ： なし
    // --------------------------------
    abstract class AbstractWeakEventListener<TSource, TEventArgs> : IWeakEventListenerEx<TEventArgs>
        where TSource : class, IHaveEventHandler<TEventArgs>
        where TEventArgs : EventArgs
    {
        //
        // Dispose パターン の実装
        //
        private bool _disposed;

        private IHaveEventHandler<TEventArgs> _eventSource = null;

        // コンストラクタ
        public AbstractWeakEventListener(TSource source)
        {
            _disposed = false;

            //イベントソース登録
            EventSource = source;
        }

        // デストラクタ
        ~AbstractWeakEventListener()
        {
            // During finalization Dispose(false) only sets the flag and does not call
            // RemoveListener; the entry left in the manager is removed by the scheduled purge.
            Dispose(false);
            //ナルリファレンスをイベントソースから削除
            WeakEventTriggeredManager<TSource, TEventArgs>.RemoveNullReferenceListener(EventSource);
        }

        // Dispose(bool disposing) はデストラクタ と Dispose() 
        // の両方から実行されます。
        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                // The flag makes repeated calls, and a finalizer run after Dispose, do nothing;
                // the lock serializes concurrent calls.
                if (!_disposed)
                {
                    _disposed = true;
                    if (disposing)
                    {
                        //イベントソースを解放 --> Dispose()から呼ばれた場合のみ
                        WeakEventTriggeredManager<TSource, TEventArgs>.RemoveListener(this);
                    }
                }
            }
        }

        public void Dispose()
        {
            // Suppressing finalization means the cleanup request in the finalizer is made only for
            // listeners that were never disposed.
            Dispose(true);
            //このオブジェクトは解放作業が終わっているので
            //デストラクタは呼ばれる必要はないと
            //ガーベッジコレクタに指示する
            GC.SuppressFinalize(this);
        }

        // イベントハンドラ抽像関数
        public abstract bool ReceiveWeakEvent(Type managerType, Object sender, EventArgs e);

        #region プロパティ

        // イベントソースプロパティ set は private
        public IHaveEventHandler<TEventArgs> EventSource
        {
            get
            {
                return _eventSource;
            }
            private set
            {
                _eventSource = value;
            }
        }
        #endregion
    }
}
