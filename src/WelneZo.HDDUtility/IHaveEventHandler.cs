/*
 * Declares a delegate for item property changes and a generic interface exposing a single
 * EventTriggered event.
 */
using System;
namespace WelneZo.HDDUtility
{
    internal delegate void ItemPropertyChangedEventHandler(object sender, ItemPropertyChangedEventArgs args);

    internal interface IHaveEventHandler<TEventArgs>
        where TEventArgs : EventArgs
    {
        event EventHandler<TEventArgs> EventTriggered;
    }
}
