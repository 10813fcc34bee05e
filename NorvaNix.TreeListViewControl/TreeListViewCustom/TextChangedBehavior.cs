namespace NorvaNix.TreeListViewControl.TreeListViewCustom
{
    /// <summary>
    /// Behaviour of the tree list view's text boxes. The project only creates one, to load this
    /// library.
    /// </summary>
    public class TextChangedBehavior
    {
    }
}
