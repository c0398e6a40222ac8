/*
 * Trigger action that opens a modal window in response to a Prism interaction request. Invoke
 * takes the request's Notification and passes it to CreateWindow. CreateWindow builds an instance
 * of ShowWindowType, or a plain Window when no type is set, and copies the notification's title
 * and content into Title and DataContext. ShowDialog then blocks until that window is closed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace WelneZo.HDDUtility
{
    /// <summary>
    ///別のWindowへ遷移するためのActionクラス
    /// </summary>
    class WindowTrasitionAction : TriggerAction<FrameworkElement>
    {
        #region ShowWindowType依存関係フィールド

        /// <summary>
        /// 遷移する画面を指定
        /// </summary>
        public static readonly DependencyProperty ShowWindowTypeProperty =
            DependencyProperty.Register(
            "ShowWindowType", typeof(Type), typeof(WindowTrasitionAction),
            new UIPropertyMetadata());
        #endregion

        #region プロパティ

        /// <summary>
        /// 遷移する画面タイプを取得/設定
        /// </summary>
        public Type ShowWindowType
        {
            get { return (Type)GetValue(ShowWindowTypeProperty); }
            set { SetValue(ShowWindowTypeProperty, value); }
        }
        #endregion

        #region ビジネスロジック

        /// <summary>
        /// Action発動時の処理
        /// </summary>
        /// <param name="parameter">イベント引数</param>
        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            var window = this.CreateWindow(args.Context);
            window.ShowDialog();
            
        }

        /// <summary>
        /// PraismのNotification情報を元に、指定されたShowWindowTypeの画面を生成する
        /// </summary>
        /// <param name="notification"> Praismのintaractionリクエストから取得したNotificationの情報 </param>
        /// <returns> 生成した画面 </returns>
        Window CreateWindow(Notification notification)
        {
            // The fallback plain window gets no Owner, unlike a window of the configured type.
            if (this.ShowWindowType == null)
            {
                return new Window
                {
                    Title = notification.Title,
                    DataContext = notification.Content
                };
            }

            // ShowWindowType must derive from Window and have a public parameterless constructor,
            // because only that constructor is looked up and invoked.
            var window = this.ShowWindowType.GetConstructor(Type.EmptyTypes)
                                            .Invoke(null) as Window;
            window.Title = notification.Title;
            window.DataContext = notification.Content;
            // At most one window is expected to be active; when none is, the dialog opens without
            // an owner.
            var activeWindow = Application.Current.Windows.OfType<Window>()
                                                     .SingleOrDefault(win => win.IsActive);
            if (activeWindow != null)
            {
                window.Owner = activeWindow;
            }

            return window;
        }
        #endregion
    }//End class
}//End namespace
