using System.Collections.Generic;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Wpf.Extensions.Base;

namespace NorvaNix.SmartBrowser.UI.ViewModels.Browser.BrowserTreeOrganizer
{
    /// <summary>
    /// View model of the families tree and its tagging panel.
    /// </summary>
    public class FamiliesTreeViewModel : BindableBase
    {
        /// <summary>
        /// The families the browser shows: a library's catalog or a project's loaded families.
        /// </summary>
        public List<oFamily> Families { get; set; } = new List<oFamily>();

        oFamily _selectedFamily;
        public oFamily SelectedFamily { get => _selectedFamily; set => SetProperty(ref _selectedFamily, value); }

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
