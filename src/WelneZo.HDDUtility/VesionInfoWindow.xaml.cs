/*
 * Code-behind for the version information window; it only loads its XAML.
 */
using System.Windows;


namespace WelneZo.HDDUtility
{
    public partial class VesionInfoWindow : Window
    {
        public VesionInfoWindow()
        {
            this.InitializeComponent();
        }
    }
}
