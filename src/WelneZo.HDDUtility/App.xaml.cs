/*
 * Allows only one running instance and wires up the main window at startup, then tears down shared
 * resources at exit. Application_Startup tries to take a named system-wide mutex without waiting.
 * If another process holds it, the method restores and brings forward every other process with the
 * same process name, drops the mutex and shuts down. Otherwise it builds the view model and
 * window, connects the view model's item-change and close-request events to the window, shows it
 * and selects the queued and running jobs. Application_Exit cleans up only while the mutex field
 * is still set, so an instance that failed the startup check disposes nothing and saves no
 * settings.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        ///ウィンドウのサイズを元に戻す。
        private const int       SW_SHOWNORMAL    = 1;

        /// <summary>
        /// Set to null when the startup check fails and after release at exit; Application_Exit
        /// treats null as "nothing to clean up".
        /// </summary>
        private static Mutex    _appMutex        = null;

        private MainWindowViewModel _mainviewModel;

        /// <summary>
        /// 最小化したウィンドウを復元する。
        /// </summary>
        /// <param name="hWnd"> ウィンドウハンドル </param>
        /// <param name="nCmdShow"> ウィンドウの表示状態 </param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// ウィンドウを最前面にアクティブ化する
        /// </summary>
        /// <param name="hWnd"> ウィンドウハンドル </param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// アプリケーション開始時（MainWindow（ビュー）起動前）の処理
        /// </summary>
        /// <param name="sender"> イベント送信元 </param>
        /// <param name="e"> Startupイベント情報 </param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // アプリケーションの多重起動を抑止
            _appMutex = new Mutex(false, "LFPHDDUtility_81565F1B-D25F-4142-9372-3B18371D10C5");
            bool isOwned;
            try
            {
                // A zero timeout returns at once: true if this process now owns the mutex, false
                // if another process holds it.
                isOwned = _appMutex.WaitOne(0, false);
            }
            catch (AbandonedMutexException)
            {
                // 前のHDD Utilityが異常終了していても、所有権は得られている
                isOwned = true;
            }
            if (!isOwned)
            {
                // 現在稼働中のHDD Utilityのプロセスを取得
                Process processNow = Process.GetCurrentProcess();
                // Processes are matched by name only, so every other process with this executable
                // name is restored and activated.
                foreach (Process process in Process.GetProcessesByName(processNow.ProcessName))
                {
                    // 既にHDD Utilityが起動していたらアクティブにする
                    if (process.Id != processNow.Id)
                    {
                        ShowWindow(process.MainWindowHandle, App.SW_SHOWNORMAL);
                        SetForegroundWindow(process.MainWindowHandle);
                    }
                }
                // Closed and nulled before Shutdown so that Application_Exit skips ReleaseMutex,
                // which would throw on a mutex this process never owned.
                _appMutex.Close();
                _appMutex = null;
                // HDD Utilityを終了
                this.Shutdown();
                return;
            }

            // The UI culture follows the current culture, so resource strings are looked up for
            // the user's regional setting.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            _mainviewModel = new MainWindowViewModel();
            var window = new MainWindow();
            window.DataContext = _mainviewModel;

            // ItemListのうち、Bindingリストに登録したアイテムについて変更があったとき、再表示を行う
            _mainviewModel.Jobinfos.ItemPropertyChanged += window.OnItemPropertyChanged;

            // Declared as null first so the lambda can capture the variable and unsubscribe
            // itself; the window is closed once and the handler does not linger on the view model.
            EventHandler handler = null;
            handler = (_,__) =>
            {
                _mainviewModel.RequestClose -= handler;
                window.Close( );
            };
            _mainviewModel.RequestClose += handler;

            window.Show();  
            window.JobListViewColumnDefaultAdjust();
            _mainviewModel.JobKindVWModel.ChangeJobKind(JobKindValue.IsJobsInQue); //「処理待ち・処理中ジョブ」を対象とする。

        }
        /// <summary>
        /// ハンドルされていない処理で起こった例外の処理
        /// </summary>
        /// <param name="sender"> イベント送信元 </param>
        /// <param name="e"> 例外情報 </param>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Handled is left false, so after the message is dismissed the exception goes on to
            // WPF's default handling.
            MessageBox.Show(WelneZo.HDDUtility.Properties.Resources.Error_Unknown, WelneZo.HDDUtility.Properties.Resources.ApplicationTitleText, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// アプリケーション終了時（MainWindow（ビュー）終了時）の処理
        /// </summary>
        /// <param name="sender"> イベント送信元 </param>
        /// <param name="e"> Exitイベント情報 </param>
        /// <remarks> 終了処理はここで参照しないリソースを先に解放してから行う方が良い。</remarks>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // Only the instance that won the mutex at startup reaches this block.
            if (_appMutex != null)
            {
                //モデルのdispose
                if (_mainviewModel != null)
                {
                    _mainviewModel.Dispose();
                    _mainviewModel = null;
                }

                //プリンタファクトリーのdispose
                if (PrinterFactory.Instance != null)
                {
                    PrinterFactory.Instance.Dispose();
                }
                
                // Writes the user-scoped settings back so they are used at the next launch.
                WelneZo.HDDUtility.Properties.Settings.Default.Save();

                // Released before Close so that a later launch gets the mutex normally rather than
                // through the abandoned-mutex path.
                _appMutex.ReleaseMutex();
                _appMutex.Close();
                _appMutex = null;
            }
        }
    }//End class
}//End namespace
