using System;
using System.Windows;

namespace WelneZo.HDDUtility
{
    /// <summary>
    /// WeakEventManager using EventHandler<> type.
    /// </summary>
    /// <typeparam name="TSource">The type of the event emitting class.</typeparam>
    /// <typeparam name="TEventArgs">The type of EventHandler.</typeparam>
    sealed class WeakEventTriggeredManager<TSource, TEventArgs> : WeakEventManager
                                                        where TSource : class, IHaveEventHandler<TEventArgs>
                                                        where TEventArgs : EventArgs
    {
        /// <summary>
        /// The static field exists once for each TSource/TEventArgs pair, so every closed type has
        /// its own manager.
        /// </summary>
        static volatile WeakEventTriggeredManager<TSource, TEventArgs> _manager;

        /// <summary>
        /// Start listen event.
        /// </summary>
        /// <param name="source">Source.</param>
        protected override void StartListening(object source)
        {
            // The source must implement TSource, because a failed cast gives null and the next
            // line then throws.
            TSource typedSource = source as TSource;

            // Subscribes through the interface event. For TriggerTimer this is the private
            // _timeHasCome, not OnTimeHasCome.
            typedSource.EventTriggered += new EventHandler<TEventArgs>(OnEventTriggered);
        }

        /// <summary>
        /// Stop listen event.
        /// </summary>
        /// <param name="source">Source.</param>
       protected override void StopListening(object source)
       {
           TSource typedSource = source as TSource;

           // Unsubscribing works with a new delegate because delegates to the same method on the
           // same instance compare equal.
           typedSource.EventTriggered -= new EventHandler<TEventArgs>(OnEventTriggered);
       }

       /// <summary>
       /// Add listener.
       /// </summary>
       /// <param name="listener">The listener IListenerEx.</param>
       public static void AddListener(IWeakEventListenerEx<TEventArgs> listener)
       {
           // listener.EventSource is the key the listener is stored under. The same source must be
           // passed when removing it.
           CurrentManager.ProtectedAddListener(listener.EventSource, listener);
       }

       /// <summary>
       /// Remove listener.
       /// </summary>
       /// <param name="listener">The listener IListenerEx.</param>
       public static void RemoveListener(IWeakEventListenerEx<TEventArgs> listener)
       {
           CurrentManager.ProtectedRemoveListener(listener.EventSource, listener);
       }

       /// <summary>
       /// remove reference listner.
       /// (schedules a purge of the collected listeners; the source is stopped listening only when none is left)
       /// </summary>
       /// <param name="source">remvoe target source.</param>
        public static void RemoveNullReferenceListener(IHaveEventHandler<TEventArgs> source)
        {
            // Only schedules a purge of listeners that have been collected. Nothing is removed
            // synchronously.
            CurrentManager.ScheduleCleanup();
        }

       /// <summary>
       /// Called when EventTriggered.
       /// </summary>
       /// <param name="sender">sender.</param>
       /// <param name="e">args.</param>
        void OnEventTriggered(object sender, EventArgs e)
        {
           // Hands the event to every listener still alive for this sender.
           DeliverEvent(sender, e);
        }

        /// <summary>
        /// Gets the current manager.
        /// </summary>
        /// <value> The current manager.</value>
        static WeakEventTriggeredManager<TSource, TEventArgs> CurrentManager
        {
            get
            {
                Type type = typeof(WeakEventTriggeredManager<TSource, TEventArgs>);

                if (_manager==null)
                {
                    _manager = new WeakEventTriggeredManager<TSource, TEventArgs>();
                    // Registers the instance so that WeakEventManager's lookup by this type finds
                    // it.
                    WeakEventManager.SetCurrentManager(type, _manager);
                }
                return _manager;
            }
        }
    }
}
