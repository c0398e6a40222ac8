/*
 * Code-behind for the main window. It attaches header-click sorting to the job list, re-sorts the
 * list when a job's properties change while a custom sort is active, resets the column widths to
 * fit their content, and hands a double-clicked row to the main view model so that it can show the
 * job's details.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// ジョブ一覧のヘッダクリックによるソート
        /// </summary>
        private readonly GridViewSortHelper _sortHelper;

        /// <summary>
        /// MainWindow 初期化
        /// </summary>
        public MainWindow()
        {
            // Must run first, because it creates jobListView, which the sort helper needs.
            InitializeComponent();

            _sortHelper = new GridViewSortHelper(this.jobListView);
            // Registering on the ListView catches the Click routed event that bubbles up from any
            // column header, so no column needs its own handler.
            this.jobListView.AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(_sortHelper.OnHeaderClicked));
        }

        /// <summary>
        /// ジョブ一覧のアイテムが変更された時、ソート中なら一覧を再表示（再ソート）する。
        /// </summary>
        /// <param name="sender">ジョブ情報のコレクション</param>
        /// <param name="e">変更されたアイテムとプロパティ</param>
        internal void OnItemPropertyChanged(object sender, ItemPropertyChangedEventArgs e)
        {
            // 選択状態の変更は表示内容を変えないので再表示しない（選択操作中の再表示を避ける）。
            if (e.PropertyName == "IsItemSelected")
            {
                return;
            }

            // The cast yields null when the default view is not a ListCollectionView; Refresh runs
            // only when CustomSort is set, so that a changed value moves its row into sorted
            // position.
            var view = CollectionViewSource.GetDefaultView(this.jobListView.ItemsSource) as ListCollectionView;
            if (view != null && view.CustomSort != null)
            {
                view.Refresh();
            }
        }

        /// <summary>
        /// ジョブ一覧の列幅を内容に合わせる。
        /// </summary>
        public void JobListViewColumnDefaultAdjust()
        {
            var gridView = this.jobListView.View as GridView;
            if (gridView != null)
            {
                foreach (var column in gridView.Columns)
                {
                    // Assigning 0 and then NaN forces auto-size to re-measure; assigning NaN to a
                    // column already at NaN would not change the value and so would not
                    // re-measure.
                    column.Width = 0;
                    column.Width = double.NaN;
                }
            }
        }

        /// <summary>
        /// ジョブ一覧の行をダブルクリックした時、そのジョブの詳細情報を表示する。
        /// </summary>
        /// <param name="sender">ダブルクリックされた行</param>
        /// <param name="e">イベント情報</param>
        private void JobListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The cast to ListViewItem assumes the handler is attached to list rows; rows whose
            // content is not a job are ignored.
            var item = ((ListViewItem)sender).Content as AbstractJobInformation;
            var viewModel = this.DataContext as MainWindowViewModel;
            if (item != null && viewModel != null)
            {
                viewModel.GetJobDetailInformation(item);
            }
        }
    }
}
