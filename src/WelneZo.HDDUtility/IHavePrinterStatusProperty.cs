/*
 * Contract for objects holding a printer status value with property change notification.
 */
using System.ComponentModel;

namespace WelneZo.HDDUtility
{
    internal interface IHavePrinterStatusProperty : INotifyPropertyChanged
    {
        UpdatePrinterStatusEventArgs PrinterStatusEventArgs { get; set; }
    }
}
