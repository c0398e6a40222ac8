using System.Windows;
using System.Windows.Controls;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// PrintWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class PrintWindow : Window
    {
        /// <summary>
        /// PrintWindowのコンストラクタ
        /// </summary>
        public PrintWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OKボタンクリック時処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ((PrintWindowViewModel)DataContext).IsOkClose = true;
            // IsOkClose is set before DialogResult, which closes a window opened with ShowDialog.
            // DataContext must be a PrintWindowViewModel, or the cast throws.
            DialogResult = true;
        }

        /// <summary>
        /// combPaperSrc変更時
        /// </summary>
        private void Comb_Changed(object sender, RoutedEventArgs e)
        {
        }
    }
}
