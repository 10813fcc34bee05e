/*
 * Wraps a family-library type with a bindable selection flag and exposes its name, family name and
 * family path as read-only values for display.
 */
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Wpf.Extensions.Base;
using System;

namespace NorvaNix.SmartBrowser.UI.ViewModels.Browser.HelperViewModels
{
    public class oTypeSelectionViewModel : BindableBase
    {
        #region Properties

        oType _type;
        public oType Type { get => _type; }

        bool _isSelected = false;
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        /// <summary>
        /// These three getters return null when the view model was built with a null type.
        /// </summary>
        public string Name { get => _type?.Name; }
        public string FamilyName { get => _type?.Family.FamilyName; }
        public string FamilyPath { get => _type?.Family.Path; }

        #endregion
        public oTypeSelectionViewModel(oType type)
        {
            _type = type;
        }
    }
}
