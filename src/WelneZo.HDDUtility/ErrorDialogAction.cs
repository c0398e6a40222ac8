/*
 * Shows a Prism interaction request's content and title in an OK-only error message box, stores
 * the result in Confirmed, and runs the callback; a context that isn't a Confirmation gets neither
 * the box nor the callback.
 */
using System.Windows;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;


namespace WelneZo.HDDUtility
{
    class ErrorDialogAction : TriggerAction<DependencyObject>
    {
        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            var confirmation = args.Context as Confirmation;
            if (confirmation != null)
            {
                confirmation.Confirmed = (MessageBox.Show((args.Context.Content).ToString(), args.Context.Title, MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK);
                args.Callback();
            }
        }
    }
}
