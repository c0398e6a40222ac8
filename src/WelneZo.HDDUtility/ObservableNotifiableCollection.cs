using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// Notify when an item of this collection is changed.
    /// <remarks>コレクション要素の変更を通知可能なコレクションクラス</remarks>
    /// </summary>
    /// <typeparam name="T">要素の型</typeparam>
    internal class ObservableNotifiableCollection<T> : ObservableCollection<T>
        where T : INotifyPropertyChanged
    {
        /// <summary>
        /// Handle the event.
        /// <remarks>コレクション要素の変更を通知するイベントハンドラ</remarks>
        /// </summary>
        public ItemPropertyChangedEventHandler ItemPropertyChanged;

        #region protected methods
        /// <summary>
        /// Handle the event.
        /// <remarks>コレクションの変更をハンドルする</remarks>
        /// </summary>
        /// <param name="args"></param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            base.OnCollectionChanged(args);

            // Add and Remove for IPropertyChanged event.
            if (args != null)
            {
                // Replace and Move carry both NewItems and OldItems. A moved item is subscribed,
                // then unsubscribed once, so it keeps exactly one subscription.
                if (args.NewItems != null)
                {
                    // Add EventHandler.
                    foreach (T item in args.NewItems)
                    {
                        // Each occurrence gets its own subscription, so an item held twice raises
                        // ItemPropertyChanged twice per change. A null item throws here, after the
                        // base notification has already gone out.
                        item.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }
                }
                if (args.OldItems != null)
                {
                    // Remove EventHandler.
                    foreach (T item in args.OldItems)
                    {
                        // A fresh delegate still unsubscribes, because delegates compare equal by
                        // target and method.
                        item.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Remove all items.
        /// <remarks>Resetの通知は削除した要素を持たないので、クリアの前に要素の変更通知を解除する</remarks>
        /// </summary>
        protected override void ClearItems()
        {
            foreach (T item in Items)
            {
                // Without this step, cleared items would keep raising ItemPropertyChanged through
                // this collection and keep it reachable.
                item.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            }
            base.ClearItems();
        }

        #endregion

        #region private method

        /// <summary>
        /// Handle the event
        /// <remarks>コレクション要素の変更を通知する</remarks>
        /// </summary>
        /// <param name="sender">イベントを通知したオブジェクト</param>
        /// <param name="args">イベント引数</param>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (ItemPropertyChanged != null)
            {
                // The collection becomes the sender, and the changed item travels in the event
                // args.
                ItemPropertyChanged(this, new ItemPropertyChangedEventArgs(sender, args.PropertyName));
            }
        }
        #endregion
    }
}
