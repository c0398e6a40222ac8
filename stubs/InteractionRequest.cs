// Stand-in for Prism 4's Microsoft.Practices.Prism.Interactivity.InteractionRequest
// (Microsoft.Practices.Prism.Interactivity.dll), which no package registry serves.
// It holds only the members that the program and MainWindow.xaml use.
using System;
using System.Windows.Interactivity;

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    /// <summary>The content and title of an interaction that a view-model asks the view for.</summary>
    public class Notification
    {
        public string Title { get; set; }
        public object Content { get; set; }
    }

    /// <summary>A notification that the user answers with OK or Cancel.</summary>
    public class Confirmation : Notification
    {
        public bool Confirmed { get; set; }
    }

    /// <summary>What a view listens to for interactions.</summary>
    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    /// <summary>The notification raised and the callback to run once the interaction ends.</summary>
    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(Notification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public Notification Context { get; private set; }
        public Action Callback { get; private set; }
    }

    /// <summary>Raises interactions to the view; its handlers run synchronously.</summary>
    public class InteractionRequest<T> : IInteractionRequest where T : Notification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            Raise(context, c => { });
        }

        public void Raise(T context, Action<T> callback)
        {
            var handler = Raised;
            if (handler != null)
            {
                handler(this, new InteractionRequestedEventArgs(context, () => callback(context)));
            }
        }
    }

    /// <summary>An event trigger on the Raised event of the interaction request bound to SourceObject.</summary>
    public class InteractionRequestTrigger : EventTrigger
    {
        protected override string GetEventName()
        {
            return "Raised";
        }
    }
}
