/*
 * Sorts a ListView's default collection view when a GridView column header is clicked, reading the
 * sort key from the attached SortKey property on that column. Each instance serves one ListView
 * and remembers the last clicked header and direction. Clicking the same header again toggles
 * between ascending and descending, while clicking a different header starts ascending.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Data;

namespace WelneZo.HDDUtility
{
    class GridViewSortHelper
    {
        #region プロパティ

        public static readonly DependencyProperty SortKeyProperty =
            DependencyProperty.RegisterAttached("SortKey", typeof(string),
                typeof(GridViewSortHelper), new FrameworkPropertyMetadata(""));

        public static void SetSortKey(GridViewColumn element, string value)
        {
            element.SetValue(SortKeyProperty, value);
        }

        public static string GetSortKey(GridViewColumn element)
        {
            return (string)element.GetValue(SortKeyProperty);
        }

        #endregion

        #region フィールド

        protected ListView listView;
        protected GridViewColumnHeader lastSortedHeader;
        protected ListSortDirection lastSortDirection;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 指定したListViewのコンポーネントで新規クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="listView">対象となるListViewのコンポーネント</param>
        public GridViewSortHelper(ListView listView)
        {
            // 対象ListView
            this.listView = listView;
        }
        #endregion

        #region Headerをクリック時の動作

        public void OnHeaderClicked(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;

            if (header != null && header.Column != null)
            {
                ListCollectionView items = CollectionViewSource.GetDefaultView(listView.ItemsSource) as ListCollectionView;
                if (items != null)
                {
                    ListSortDirection direction = ListSortDirection.Ascending;
                    // Only a repeat click on the same header after an ascending sort turns to
                    // descending. A third click returns to ascending because the stored direction
                    // is then Descending.
                    if (header == lastSortedHeader && lastSortDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    string key = GetSortKey(header.Column);

                    // Assigning CustomSort hands ordering to MySortFunction with the column's key,
                    // which is an empty string when the column has no SortKey set. Refresh then
                    // reapplies the sort to the view.
                    items.CustomSort = new MySortFunction(direction, key);
                    items.Refresh();

                    lastSortedHeader = header;
                    lastSortDirection = direction;
                }
            }
        }
        #endregion
    }
}
