/*
 * Allows only one running instance by using a named mutex at startup. A second launch brings
 * forward the window of every other process with the same name, then shuts itself down. The launch
 * that owns the mutex creates the main view model and window, wires them together and selects the
 * in-queue job view. On exit, only the owning instance disposes the view model and the printer
 * factory, saves user settings and releases the mutex.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Threading;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        private const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Non-null only while this process owns the instance mutex; Application_Exit checks this
        /// to decide whether to clean up.
        /// </summary>
        private static Mutex _appMutex = null;
        private MainWindowViewModel _mainviewModel = null;

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        #region FormsEventHandler

        private void Application_Startup(object sender, StartupEventArgs e)
        {


            // Created without initial ownership, so ownership is taken only through the WaitOne
            // call below.
            _appMutex = new Mutex(false, @"LFPHDDUtility_81565F1B-D25F-4142-9372-3B18371D10C5");

            //ミューテックスの所有権を要求
            bool isOwned;
            try
            {
                // A zero timeout tests the mutex without blocking; a false result means another
                // instance holds it.
                isOwned = _appMutex.WaitOne(0, false);
            }
            catch (AbandonedMutexException)
            {
                //前のインスタンスが異常終了していても、所有権は得られている
                isOwned = true;
            }
            if (isOwned == false)
            {
                //すでに起動していると判断して終了
                Process thisProcess = Process.GetCurrentProcess();

                //起動中を起動
                Process[] ps = Process.GetProcessesByName(thisProcess.ProcessName);

                foreach (Process p in ps)
                {
                    // Skips this process, which has the same name and so appears in the list;
                    // SW_SHOWNORMAL restores a minimized window before it is brought to the front.
                    if (p.Id != thisProcess.Id)
                    {
                        ShowWindow(
                            p.MainWindowHandle,
                            App.SW_SHOWNORMAL);
                        SetForegroundWindow(p.MainWindowHandle);
                    }
                }

                // Clearing the field here makes Application_Exit, which runs after Shutdown, skip
                // the cleanup meant for the owning instance.
                _appMutex.Close();
                _appMutex = null;

                Shutdown();
                return;

            }
            else
            {
                // The UI culture drives resource lookup, so copying the current culture makes
                // localized resources follow the user's regional setting.
                System.Threading.Thread.CurrentThread.CurrentUICulture =
                            System.Threading.Thread.CurrentThread.CurrentCulture;

                //アプリケーションViewModel生成
                _mainviewModel = new MainWindowViewModel();

                //アプリケーションView生成
                MainWindow mainwindow = new MainWindow();
                mainwindow.DataContext = _mainviewModel;    //ViewModelをバインド

                //プロパティ変更イベント登録
                _mainviewModel.Jobinfos.ItemPropertyChanged += new ItemPropertyChangedEventHandler(mainwindow.OnItemPropertyChanged);

                //クローズ要求イベント登録
                System.EventHandler handler = null;
                // The handler detaches itself before closing the window, so it runs at most once
                // and the view model stops referencing the window.
                handler = new System.EventHandler((object sender, EventArgs e) =>
                {
                    _mainviewModel.RequestClose -= handler;
                    mainwindow.Close();
                });
                _mainviewModel.RequestClose += handler;

                //アプリケーションViewの表示
                mainwindow.Show();

                //リストビューのカラム幅を自動調整
                mainwindow.JobListViewColumnDefaultAdjust();
            }

            // Reached only in the owning branch, because the other branch returns; it selects the
            // in-queue job kind as the initial view.
            _mainviewModel.JobKindVWModel.ChangeJobKind(JobKindValue.IsJobsInQue);

        }

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            MessageBox.Show(WelneZo.Cymbal.Properties.Resources.Error_Unknown, WelneZo.Cymbal.Properties.Resources.ApplicationTitleText, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            if (_appMutex != null)
            {
                if (_mainviewModel != null)
                {
                    _mainviewModel.Dispose();
                    _mainviewModel = null;
                }

                if (PrinterFactory.Instance != null)
                {
                    PrinterFactory.Instance.Dispose();
                }
                // Persists user-scoped values such as the interval, display count and selected
                // printer before the mutex is released.
                WelneZo.Cymbal.Properties.Settings.Default.Save();
                // ReleaseMutex requires the calling thread to own the mutex, which was taken in
                // Application_Startup on the application thread; Close then frees the handle.
                _appMutex.ReleaseMutex();
                _appMutex.Close();
                _appMutex = null;
            }
        }

        #endregion
    }
}
