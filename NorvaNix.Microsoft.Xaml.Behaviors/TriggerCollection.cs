using System.Collections.ObjectModel;
using System.Windows;

namespace NorvaNix.Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// The triggers of one element. A trigger added here starts listening to that element.
    /// </summary>
    public class TriggerCollection : Collection<EventTrigger>
    {
        private readonly DependencyObject _associatedObject;

        internal TriggerCollection(DependencyObject associatedObject)
        {
            _associatedObject = associatedObject;
        }

        protected override void InsertItem(int index, EventTrigger item)
        {
            base.InsertItem(index, item);
            item.Attach(_associatedObject);
        }
    }
}
