using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// listview behavior class.
    /// </summary>
    class ListViewBehavior
    {
        /// <summary>
        /// register command func.
        /// </summary>
        public static readonly DependencyProperty SelectionChangedCommandProperty =
            DependencyProperty.RegisterAttached("SelectionChangedCommand",
                                                typeof(ICommand),
                                                typeof(ListViewBehavior),
                                                new UIPropertyMetadata(null, OnSelectionChangedCommandPropertyChanged));

        /// <summary>
        /// Get command
        /// </summary>
        /// <param name="obj">DependencyObject.</param>
        /// <returns></returns>
        public static ICommand GetSelectionChangedCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(SelectionChangedCommandProperty);
        }

        /// <summary>
        /// Set command
        /// </summary>
        /// <param name="obj">DependencyObject.</param>
        /// <param name="value">command</param>
        public static void SetSelectionChangedCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(SelectionChangedCommandProperty, value);
        }

        /// <summary>
        /// call back when property changed.
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="e">Property changed event infomation.</param>
        private static void OnSelectionChangedCommandPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The property only has an effect on a ListView; on any other element it is ignored.
            ListView listview = obj as ListView;
            if (listview == null) return;

            ICommand commandNew = (ICommand)e.NewValue;

            if (commandNew != null)
            {
                // Removing before adding keeps one subscription when one non-null command replaces
                // another.
                listview.SelectionChanged -= OnSelectionChanged;
                listview.SelectionChanged += OnSelectionChanged;
            }
            else
            {
                // A null command unsubscribes. The handler is static, so no behavior instance
                // holds onto the list view.
                listview.SelectionChanged -= OnSelectionChanged;
            }
        }

        /// <summary>
        /// call back when selection changed.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">eventis selection changed.</param>
        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView listview = sender as ListView;
            if (listview != null)
            {
                ICommand command = GetSelectionChangedCommand(listview);
                if (command != null)
                {
                    // Executed with a null parameter and without a CanExecute check. The command
                    // reads the selection from its own state.
                    command.Execute(null);
                }
            }
        }
    }
}
