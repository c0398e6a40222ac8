using System.Windows.Controls;
using System.Windows.Data;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// Listview colum width auto ajust class.
    /// </summary>
    class AutoAdjustColumnWidthBehavior : System.Windows.Interactivity.Behavior<ListView>
    {
        /// <summary>
        /// called when attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // TargetUpdated is raised only by bindings that set NotifyOnTargetUpdated, so widths
            // refit only when such a binding refreshes.
            AssociatedObject.TargetUpdated += ListView_TargetUpdated;
        }
        /// <summary>
        /// called when detaching.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.TargetUpdated -= ListView_TargetUpdated;
        }
        

        /// <summary>
        /// listview target updated handler.
        /// </summary>
        /// <param name="sender">event source.</param>
        /// <param name="e">event infomation.</param>
        void ListView_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            ListView listview = sender as ListView;

            if (listview != null)
            {
                var gview = listview.View as GridView;   
                if(gview != null)
                {
                    foreach (var col in gview.Columns)
                    {
                        // Assigning 0 before NaN makes the width really change; setting NaN when
                        // it is already NaN raises no change, and the column would keep its old
                        // size instead of refitting its content.
                        col.Width = 0;
                        col.Width = double.NaN;
                    }
                }
            }
        }
    }
}
