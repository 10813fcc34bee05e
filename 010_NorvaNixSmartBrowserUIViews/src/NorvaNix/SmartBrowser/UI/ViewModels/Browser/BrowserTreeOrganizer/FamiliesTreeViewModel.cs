using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.ViewModels.Browser.BrowserTreeOrganizer
{
    /// <summary>
    /// View model of the families tree and its tagging panel.
    /// </summary>
    public class FamiliesTreeViewModel : BindableBase
    {
        bool _tagsStaysOpen;
        /// <summary>
        /// Bound to the tags popup's StaysOpen.
        /// </summary>
        public bool TagsStaysOpen { get => _tagsStaysOpen; set => SetProperty(ref _tagsStaysOpen, value); }

        /// <summary>
        /// True while the pointer is over the tagging panel, so that a click there does not close
        /// the popup.
        /// </summary>
        public void SetTagsStaysOpenValue(bool value)
        {
            TagsStaysOpen = value;
        }
    }
}
