/*
 * Code-behind for a WPF window with no logic of its own beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace WelneZo.Cymbal
{
    /// <summary>
    /// Logic for JobDetailInfoWindow.xaml
    /// </summary>
    public partial class JobDetailInfoWindow : Window
    {
        #region 属性
        #endregion

        #region イベント定義
        #endregion

        #region コンストラクタ
        /// <summary>
        ///  CTOR
        /// </summary>
        public JobDetailInfoWindow()
        {
            // Builds the elements declared in the XAML; none of the named elements exist before
            // this call.
            InitializeComponent();
        }
        #endregion
    }
}
