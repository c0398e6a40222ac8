using System.Windows;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// JobDetailInfoWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class JobDetailInfoWindow : Window
    {
        #region Constructor
        /// <summary>
        /// JobDetailInfoWindow 初期化
        /// </summary>
        public JobDetailInfoWindow()
        {
            // Loads the XAML-defined content; it must run before any named element is used.
            InitializeComponent();
        }
        #endregion Constructor
    }
}
