/*
 * Listens for printer-change events through the weak event manager and re-raises each one as
 * OnPrinterChanged, so a subscriber can react to PrinterFactory's changes without the source
 * holding a strong reference to the listener.
 */
using System;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// プリンタ切り替えイベントの弱参照リスナー
    /// </summary>
    /// <typeparam name="TSource">イベントの発生元 (PrinterFactory)</typeparam>
    /// <typeparam name="TEventArgs">イベント引数 (PrinterChangeEventArgs)</typeparam>
    internal sealed class PrinterChangeListener<TSource, TEventArgs> : AbstractWeakEventListener<TSource, TEventArgs>
        where TSource : class, IHaveEventHandler<TEventArgs>
        where TEventArgs : EventArgs
    {
        /// <summary>プリンタが切り替わったときのイベント</summary>
        public event EventHandler<PrinterChangeEventArgs> OnPrinterChanged;

        public PrinterChangeListener(TSource source)
            : base(source)
        {
        }

        /// <summary>
        /// 届いたプリンタ切り替えイベントを OnPrinterChanged で再発行する
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool isHandled = false;
            var args = e as PrinterChangeEventArgs;
            // Only deliveries from WeakEventTriggeredManager for this exact type pair that carry
            // PrinterChangeEventArgs are handled; anything else returns false.
            if (managerType == typeof(WeakEventTriggeredManager<TSource, TEventArgs>) && args != null)
            {
                var handler = OnPrinterChanged;
                if (handler != null)
                {
                    handler(sender, args);
                }
                // Reported as handled even when nobody subscribes to OnPrinterChanged.
                isHandled = true;
            }
            return isHandled;
        }
    }
}
