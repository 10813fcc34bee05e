using System.Windows;

namespace NorvaNix.Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Holds the attached Triggers collection of an element.
    /// </summary>
    public static class Interaction
    {
        /// <summary>
        /// Registered under another name than Triggers, so that XAML fills the collection that
        /// GetTriggers gives instead of setting the property.
        /// </summary>
        public static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        /// <summary>
        /// The element's triggers; the collection is made on first use.
        /// </summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }

            return triggers;
        }
    }
}
