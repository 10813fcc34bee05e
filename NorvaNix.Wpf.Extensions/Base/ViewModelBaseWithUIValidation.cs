namespace NorvaNix.Wpf.Extensions.Base
{
    /// <summary>
    /// Base of the view models whose views validate what the user types.
    /// </summary>
    public abstract class ViewModelBaseWithUIValidation : ViewModelBase
    {
    }
}
