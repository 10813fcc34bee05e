/*
 * Builds one shared resource set plus a dictionary of per-theme sets, filling it with Light and
 * Dark when constructed.
 */
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using AcControls;
using Contracts;

namespace NorvaNix.Wpf.Styles
{
    internal class AvailableThemeResources 
    { 
        public IThemeResources CommonResources { get;set; }
        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = [];
        public AvailableThemeResources()
        {
            CommonResources = new CommonTheme();
            // Dictionary.Add throws on a repeated key, so each ThemeType can be registered here
            // only once.
            ThemesResources.Add(ThemeType.Light, new LightTheme());
            ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }
    }
}
