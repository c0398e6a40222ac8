using System;
using System.ComponentModel;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// Notify the event when propperly item is changed.
    /// <remarks>要素が持つプロパティの変更時に発生するイベント</remarks>
    /// </summary>
    internal class ItemPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Contraction.
        /// </summary>
        /// <param name="item">プロパティを変更した要素</param>
        /// <param name="propertyName">プロパティを変更した値</param>
        public ItemPropertyChangedEventArgs(object item, string propertyName) : base(propertyName)
        {
            // The item is stored without a null check, so Item can be null.
            _item = item;
        }

        /// <summary>
        /// Get collection item.
        /// <remarks>コレクション要素を取得する</remarks>
        /// </summary>
        public Object Item { get { return _item; } }
        private Object _item;
    }
}
