/*
 * Supplies localized strings to WPF in two ways: as a XAML markup extension, where ProvideValue
 * looks up Key once through Localization.GetString, falling back to DefaultValue when it is set,
 * and appends Postfix; and as a one-way binding converter, where the bound value is the key and
 * the converter parameter is the fallback.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using Ac.Mui;

namespace NorvaNix.Revit.SmartBrowser.Wpf.Converters
{
    public class TranslateExtension : MarkupExtension, IValueConverter
    {
        private string _key;
        private string _defaultValue;
        [ConstructorArgument("defaultValue")]
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Starts empty so ProvideValue appends nothing when no postfix is given.
        /// </summary>
        private string _postfix = "";

        public TranslateExtension()
        { }

        public TranslateExtension(string key, string defaultValue)
        {
            _key = key;
            _defaultValue = defaultValue;
        }

        [ConstructorArgument("key")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ConstructorArgument("postfix")]
        public string Postfix
        {
            get { return _postfix; }
            set { _postfix = value; }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_defaultValue != null)
            {
                return Localization.GetString(_key, _defaultValue) + _postfix;
            }
            else
            {
                return Localization.GetString(_key) + _postfix;
            }
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both value and parameter must be non-null because ToString is called on each; e.g.
            // value "mlFolder" with parameter "Folder" looks up mlFolder with Folder as the
            // fallback.
            return Localization.GetString(value.ToString(), parameter.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
