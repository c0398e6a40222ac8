/*
 * Lists installed printers whose driver name appears in the SupportPrinters setting, and exposes
 * the selected one for binding. The constructor sets the status interval on PrinterFactory,
 * enumerates the printers and restores the earlier choice by name from Settings. Setting
 * SelectedPrinter stores the name in Settings and starts an asynchronous switch in PrinterFactory.
 * IsChangablePrinter blocks selection changes while it is false. EnumSupportedPrinters makes two
 * EnumPrinters calls at level 2: one to get the size, one to fill a buffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using WelneZo.HDDUtility.Properties;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// プリンタ一覧の項目 (プリンタ名とドライバ名)
    /// </summary>
    internal class PrinterListItem
    {
        public string PrinterName { get; set; }
        public string DriverName { get; set; }
    }

    /// <summary>
    /// 対応プリンタの一覧と、選択中のプリンタのビューモデル
    /// </summary>
    internal class PrinterListViewModel : INotifyPropertyChanged
    {
        /// <summary>選択中のプリンタ</summary>
        private PrinterListItem _selectedPrinter;

        /// <summary>プリンタを切り替えられるか</summary>
        private bool _isChangablePrinter = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// コンストラクタ。印刷スプーラから対応プリンタを列挙し、前回選択したプリンタを選択する
        /// </summary>
        /// <param name="intervalTime">ステータス取得間隔(ms)</param>
        public PrinterListViewModel(int intervalTime)
        {
            // Set before the selection below, so the timer created by the first switch uses this
            // interval.
            PrinterFactory.Instance.ChangeStatusGetIntervalTime(intervalTime);

            Printers = EnumSupportedPrinters();
            // With no saved or matching name, FirstOrDefault gives null and the setter starts no
            // switch; a match starts one right away during construction.
            SelectedPrinter = Printers.FirstOrDefault(p => p.PrinterName == Settings.Default.SelectedPrinter);
        }

        /// <summary>対応プリンタの一覧</summary>
        public List<PrinterListItem> Printers { get; private set; }

        /// <summary>
        /// 選択中のプリンタ。変更するとプリンタを切り替え、ユーザー設定に保存する
        /// </summary>
        public PrinterListItem SelectedPrinter
        {
            get { return _selectedPrinter; }
            set
            {
                // Rejected changes still raise PropertyChanged, so a bound control snaps back to
                // the current selection.
                if (value == null || value == _selectedPrinter || !_isChangablePrinter)
                {
                    OnPropertyChanged("SelectedPrinter");
                    return;
                }
                _selectedPrinter = value;
                // Only the in-memory setting value changes here.
                Settings.Default.SelectedPrinter = value.PrinterName;
                // Returns at once; the switch finishes later on a worker thread.
                PrinterFactory.Instance.ChangePrinter(value.PrinterName, value.DriverName);
                OnPropertyChanged("SelectedPrinter");
            }
        }

        /// <summary>プリンタを切り替えられるか (ジョブ操作中・切り替え中は false)</summary>
        public bool IsChangablePrinter
        {
            get { return _isChangablePrinter; }
            set
            {
                // Raises PropertyChanged on every set, even when the value does not change.
                _isChangablePrinter = value;
                OnPropertyChanged("IsChangablePrinter");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 印刷スプーラのプリンタのうち、ドライバが対応プリンタのものを列挙する
        /// </summary>
        private static List<PrinterListItem> EnumSupportedPrinters()
        {
            var printers = new List<PrinterListItem>();
            const uint flags = NativeMethods.Spooler.PRINTER_ENUM_LOCAL | NativeMethods.Spooler.PRINTER_ENUM_CONNECTIONS;
            uint needed, returned;
            // The first call passes no buffer only to learn the needed byte count.
            NativeMethods.Spooler.EnumPrinters(flags, null, 2, IntPtr.Zero, 0, out needed, out returned);
            // A zero size means there is nothing to read, and the empty list is returned.
            if (needed == 0)
            {
                return printers;
            }

            // needed covers the structures together with the strings they point to, all in this
            // one block.
            IntPtr buffer = Marshal.AllocHGlobal((int)needed);
            try
            {
                // If this second call fails, for example because printers changed between the
                // calls, the list stays empty.
                if (NativeMethods.Spooler.EnumPrinters(flags, null, 2, buffer, needed, out needed, out returned))
                {
                    int size = Marshal.SizeOf(typeof(NativeMethods.Spooler.PRINTER_INFO_2));
                    for (int i = 0; i < returned; i++)
                    {
                        // The structures lie contiguously at the start of the buffer: entry i
                        // begins at buffer + i * size, so i = 2 reads the third one.
                        // PtrToStructure copies the strings into managed strings, so freeing the
                        // buffer afterwards leaves them intact.
                        var info = (NativeMethods.Spooler.PRINTER_INFO_2)Marshal.PtrToStructure(
                            new IntPtr(buffer.ToInt64() + i * size), typeof(NativeMethods.Spooler.PRINTER_INFO_2));
                        // Only printers whose exact driver name is listed in SupportPrinters are
                        // kept.
                        if (Settings.Default.SupportPrinters.Contains(info.pDriverName))
                        {
                            printers.Add(new PrinterListItem { PrinterName = info.pPrinterName, DriverName = info.pDriverName });
                        }
                    }
                }
            }
            finally
            {
                // Freed in finally, so the buffer is released even if marshalling throws.
                Marshal.FreeHGlobal(buffer);
            }
            return printers;
        }
    }
}
