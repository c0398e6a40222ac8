/*
 * Receives printer status updates through weak events and keeps the latest one for the UI.
 * ReceiveWeakEvent accepts only events from the matching weak event manager that carry
 * UpdatePrinterStatusEventArgs. StatusHasChanged then moves the update onto the dispatcher thread
 * before assigning PrinterStatusEventArgs. The setter decides whether polling should continue,
 * raises OnChangePrinterStatusEvent and finally raises PropertyChanged.
 */
using System;
using System.Windows.Threading;
using System.ComponentModel;

namespace WelneZo.HDDUtility
{
    internal sealed class PrinterStatusViewModel<TSource, TEventArgs> : AbstractWeakEventListener<TSource, TEventArgs>, IHavePrinterStatusProperty
        where TSource : class, IHaveEventHandler<TEventArgs>
        where TEventArgs : EventArgs
    {
        private Dispatcher _uiThreadDispatcher;
        private UpdatePrinterStatusEventArgs _printerStatusEventArgs;

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (propertyName != null && PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region EventHandler

        public event EventHandler<ChangePrinterStatusEventArgs> OnChangePrinterStatusEvent;
        /// <summary>
        /// A single instance is created in the constructor and reused for every update, so each
        /// handler receives the same mutated object.
        /// </summary>
        private ChangePrinterStatusEventArgs changePrinterStatusEventArgs;

        public UpdatePrinterStatusEventArgs PrinterStatusEventArgs
        {
            get { return _printerStatusEventArgs; }
            set
            {
                _printerStatusEventArgs = value;
                // Polling turns off only for NWStandby or GetErr; any other status turns it back
                // on.
                if (value.Status == (int)DefineConstants.PrinterStatusCodes.NWStandby ||
                    value.Status == (int)DefineConstants.PrinterStatusCodes.GetErr)
                {
                    changePrinterStatusEventArgs.DoPolling = false;
                }
                else
                {
                    changePrinterStatusEventArgs.DoPolling = true;
                }
                // The change event fires before PropertyChanged, and the new value is already
                // stored when either one runs.
                if (OnChangePrinterStatusEvent != null)
                {
                    OnChangePrinterStatusEvent(this, changePrinterStatusEventArgs);
                }
                OnPropertyChanged("PrinterStatusEventArgs");
            }
        }
        #endregion

        /// <summary>
        /// The setter is called only under this lock, and only on the dispatcher thread.
        /// </summary>
        private object updateStatusLockObject = new object();

        public PrinterStatusViewModel(Dispatcher dispatcher, TSource source)
            : base(source)
        {
            _uiThreadDispatcher = dispatcher;
            changePrinterStatusEventArgs = new ChangePrinterStatusEventArgs();
        }
       
        /// <summary>
        /// Returns false for any other manager type or argument type, leaving the event unhandled.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool isHandled = false;
            if (managerType == typeof(WeakEventTriggeredManager<TSource, TEventArgs>))
            {
                UpdatePrinterStatusEventArgs printerStatusEventArgs = e as UpdatePrinterStatusEventArgs;
                if (printerStatusEventArgs != null)
                {
                    this.StatusHasChanged(sender, printerStatusEventArgs);
                    isHandled = true;
                }
            }
            return isHandled;
        }

        private void StatusHasChanged(Object thePrinter, UpdatePrinterStatusEventArgs si)
        {
            // On the UI thread the setter runs directly. Otherwise this method calls itself again
            // through Invoke, which blocks the caller until the UI thread has run it. On that
            // second call CheckAccess succeeds.
            if (this._uiThreadDispatcher.CheckAccess())
            {
                lock (updateStatusLockObject)
                {
                    this.PrinterStatusEventArgs = si;
                }
              
            }
            else {
                Action<Object, UpdatePrinterStatusEventArgs> printerStatusAction = StatusHasChanged;
                this._uiThreadDispatcher.Invoke(printerStatusAction, new object[] { thePrinter, si });
            }
        }

   
    }
}
