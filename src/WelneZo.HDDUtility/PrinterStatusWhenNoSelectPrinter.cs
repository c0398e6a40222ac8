/*
 * Provides a fixed printer status for the no-printer-selected case: its initial value carries the
 * NoSelectedPrinter status, the GetErr error code, an empty list, empty strings and zero.
 * Assigning a new value replaces it and raises PropertyChanged for binding.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// プリンタ未選択時のステータス
    /// </summary>
    internal sealed class PrinterStatusWhenNoSelectPrinter : IHavePrinterStatusProperty
    {
        /// <summary>
        /// Created once per instance, so readers see the same no-selection status until it is
        /// replaced.
        /// </summary>
        private UpdatePrinterStatusEventArgs _printerStatusEventArgs = new UpdatePrinterStatusEventArgs(
            (int)DefineConstants.PrinterStatusCodes.NoSelectedPrinter, (int)DefineConstants.PrinterErrorCodes.GetErr,
            new List<int>(), string.Empty, string.Empty, string.Empty, 0);

        public event PropertyChangedEventHandler PropertyChanged;

        public UpdatePrinterStatusEventArgs PrinterStatusEventArgs
        {
            get { return _printerStatusEventArgs; }
            set
            {
                _printerStatusEventArgs = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PrinterStatusEventArgs"));
                }
            }
        }
    }
}
