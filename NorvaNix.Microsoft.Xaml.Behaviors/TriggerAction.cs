using System.Windows;

namespace NorvaNix.Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// What a trigger does when it fires.
    /// </summary>
    public abstract class TriggerAction : DependencyObject
    {
        /// <summary>
        /// Does the action; parameter is the event's arguments.
        /// </summary>
        protected internal abstract void Invoke(object parameter);
    }
}
