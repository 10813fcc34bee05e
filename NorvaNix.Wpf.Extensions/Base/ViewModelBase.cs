using System;

namespace NorvaNix.Wpf.Extensions.Base
{
    /// <summary>
    /// A view model shown by a view that tells it when it has loaded and asks it before closing.
    /// </summary>
    public abstract class ViewModelBase : BindableBase
    {
        /// <summary>
        /// Asks the view to close; the flag becomes the view's dialog result.
        /// </summary>
        public event Action<bool> Close;

        /// <summary>
        /// Called by the view once it has loaded, to load the view model's data.
        /// </summary>
        public virtual void ViewLoaded()
        {
        }

        /// <summary>
        /// False keeps the view open.
        /// </summary>
        public virtual bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// Asks the views subscribed to Close to close with this dialog result. A view that is
        /// already closing detaches first, so the call does not come back to it.
        /// </summary>
        public virtual void CloseView(bool dialogResult = false)
        {
            Close?.Invoke(dialogResult);
        }
    }
}
