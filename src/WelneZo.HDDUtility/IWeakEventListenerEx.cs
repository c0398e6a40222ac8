/*
 * Weak event listener contract that also exposes the event source it is attached to.
 */
using System;
using System.Windows;

namespace WelneZo.HDDUtility
{
    internal interface IWeakEventListenerEx<TEventArgs> : IWeakEventListener
        where TEventArgs : System.EventArgs
    {
        IHaveEventHandler<TEventArgs> EventSource { get; }
    }
}
