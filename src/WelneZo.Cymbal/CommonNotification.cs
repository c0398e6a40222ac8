/*
 * Two WPF trigger actions that answer Prism interaction requests with a modal message box. The
 * confirm action offers OK and Cancel and stores whether OK was pressed in the Confirmation's
 * Confirmed flag. The error action shows an error icon with a single OK button. Both then call the
 * request's callback so the requester can continue.
 */
using System.Windows;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Windows.Interactivity;

namespace WelneZo.Cymbal
{
    class ConfirmDialogAction : TriggerAction<DependencyObject>
    {
        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            var confirmation = args.Context as Confirmation;
            // 実行する処理
            confirmation.Confirmed =
              MessageBox.Show(args.Context.Content.ToString(),
                              args.Context.Title,
                              MessageBoxButton.OKCancel) == MessageBoxResult.OK;

            // The callback runs only after Confirmed is set, so the requester reads the user's
            // answer when it resumes.
            args.Callback();
        }

    }

    class ErrorDialogAction : TriggerAction<DependencyObject>
    {
        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            var confirmation = args.Context as Confirmation;
            // 実行する処理
            confirmation.Confirmed =
              MessageBox.Show(args.Context.Content.ToString(),
                              args.Context.Title,
                              MessageBoxButton.OK,
                              MessageBoxImage.Error) == MessageBoxResult.OK;

            // As in the confirm action, Confirmed is written before the callback runs.
            args.Callback();
        }

    }
}
