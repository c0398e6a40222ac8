// Stand-in for the Blend SDK's System.Windows.Interactivity (System.Windows.Interactivity.dll),
// which no package registry serves. It holds only what the program and MainWindow.xaml use:
// TriggerAction<T>, Behavior<T>, EventTrigger and the attached Interaction.Triggers/Behaviors.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    /// <summary>An object attached to the element whose attached collection holds it.</summary>
    public abstract class AttachedObject : Animatable
    {
        public DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Attach here rejects neither an element of the wrong type nor a second element, while the
        /// real Behavior and TriggerAction throw InvalidOperationException in both cases; in this
        /// stub a wrong type fails only later, when the typed AssociatedObject getter casts it.
        /// </summary>
        internal void Attach(DependencyObject obj)
        {
            AssociatedObject = obj;
            OnAttached();
        }

        internal void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>A collection that attaches its items to the element it is attached to.</summary>
    public class AttachedCollection<T> : FreezableCollection<T> where T : AttachedObject
    {
        private DependencyObject _associatedObject;

        public AttachedCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                if (_associatedObject == null) return;
                if (e.OldItems != null) foreach (T item in e.OldItems) item.Detach();
                if (e.NewItems != null) foreach (T item in e.NewItems) item.Attach(_associatedObject);
            };
        }

        internal void Attach(DependencyObject obj)
        {
            _associatedObject = obj;
            foreach (var item in this) item.Attach(obj);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new AttachedCollection<T>();
        }
    }

    /// <summary>An action that a trigger invokes.</summary>
    public abstract class TriggerAction : AttachedObject
    {
        /// <summary>
        /// In this stub CallInvoke always calls Invoke, while the real TriggerAction has an
        /// IsEnabled property and skips Invoke when it is false.
        /// </summary>
        internal void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);
    }

    /// <summary>An action for an element of type T.</summary>
    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }

    /// <summary>Invokes its actions when it fires.</summary>
    [System.Windows.Markup.ContentProperty("Actions")]
    public abstract class TriggerBase : AttachedObject
    {
        public AttachedCollection<TriggerAction> Actions { get; private set; }

        protected TriggerBase()
        {
            Actions = new AttachedCollection<TriggerAction>();
        }

        protected override void OnAttached()
        {
            Actions.Attach(AssociatedObject);
        }

        /// <summary>
        /// This stub runs each action in turn and raises no PreviewInvoke event, while the real
        /// TriggerBase raises PreviewInvoke first and skips the actions when a handler cancels it.
        /// </summary>
        protected void InvokeActions(object parameter)
        {
            foreach (var action in Actions) action.CallInvoke(parameter);
        }
    }

    /// <summary>Fires on an event of SourceObject, or of the element when SourceObject is not set.</summary>
    public class EventTrigger : TriggerBase
    {
        public static readonly DependencyProperty SourceObjectProperty =
            DependencyProperty.Register("SourceObject", typeof(object), typeof(EventTrigger),
            new PropertyMetadata((d, e) => ((EventTrigger)d).Retarget()));

        private static readonly MethodInfo OnEventMethod =
            typeof(EventTrigger).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);

        private object _source;
        private Delegate _handler;

        public object SourceObject
        {
            get { return GetValue(SourceObjectProperty); }
            set { SetValue(SourceObjectProperty, value); }
        }

        public string EventName { get; set; } = "Loaded";

        protected virtual string GetEventName()
        {
            return EventName;
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            Retarget();
        }

        /// <summary>Moves the event handler to the current source (a bound source may still be null).</summary>
        private void Retarget()
        {
            var source = ReadLocalValue(SourceObjectProperty) == DependencyProperty.UnsetValue ? AssociatedObject : SourceObject;
            if (source == _source) return;
            if (_source != null)
            {
                _source.GetType().GetEvent(GetEventName()).RemoveEventHandler(_source, _handler);
            }
            _source = source;
            if (source != null)
            {
                var info = source.GetType().GetEvent(GetEventName());
                if (info == null) throw new ArgumentException(source.GetType() + " has no event " + GetEventName());
                _handler = Delegate.CreateDelegate(info.EventHandlerType, this, OnEventMethod);
                info.AddEventHandler(source, _handler);
            }
        }

        private void OnEvent(object sender, EventArgs e)
        {
            InvokeActions(e);
        }
    }

    /// <summary>Adds behaviour to an element of type T.</summary>
    public abstract class Behavior<T> : AttachedObject where T : DependencyObject
    {
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }

    /// <summary>The attached Triggers and Behaviors collections.</summary>
    public static class Interaction
    {
        public static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(AttachedCollection<TriggerBase>), typeof(Interaction));

        public static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(AttachedCollection<AttachedObject>), typeof(Interaction));

        public static AttachedCollection<TriggerBase> GetTriggers(DependencyObject obj)
        {
            return GetCollection<TriggerBase>(obj, TriggersProperty);
        }

        public static AttachedCollection<AttachedObject> GetBehaviors(DependencyObject obj)
        {
            return GetCollection<AttachedObject>(obj, BehaviorsProperty);
        }

        private static AttachedCollection<T> GetCollection<T>(DependencyObject obj, DependencyProperty property) where T : AttachedObject
        {
            var collection = (AttachedCollection<T>)obj.GetValue(property);
            if (collection == null)
            {
                collection = new AttachedCollection<T>();
                obj.SetValue(property, collection);
                collection.Attach(obj);
            }
            return collection;
        }
    }
}
