using System.Collections.Generic;
using System.Drawing;
using NorvaNix.Wpf.Styles;

namespace NorvaNix.Wpf.Controls
{
    /// <summary>
    /// Theme colours for Windows Forms code. The table names no WPF type, so it also works where
    /// WPF is missing.
    /// </summary>
    public static class SharedResourcesExtensions
    {
        private static readonly Dictionary<ThemeResourceKey, Color> _colors = new Dictionary<ThemeResourceKey, Color>
        {
            { ThemeResourceKey.OliveGreen, Color.FromArgb(186, 184, 108) },
            { ThemeResourceKey.LightGrayWhiteLate, Color.FromArgb(235, 235, 235) },
            { ThemeResourceKey.Red2, Color.FromArgb(230, 90, 90) },
            { ThemeResourceKey.YellowLight, Color.FromArgb(255, 250, 190) },
            { ThemeResourceKey.CyanBlueGreenLight, Color.FromArgb(190, 235, 225) },
            { ThemeResourceKey.GrayGreen, Color.FromArgb(200, 215, 200) },
            { ThemeResourceKey.PurpleLight, Color.FromArgb(220, 200, 240) },
            { ThemeResourceKey.CyanBlueLight, Color.FromArgb(190, 225, 250) },
            { ThemeResourceKey.CreamYellow, Color.FromArgb(255, 240, 200) },
            { ThemeResourceKey.Orange, Color.FromArgb(255, 165, 80) },
            { ThemeResourceKey.GreenLight, Color.FromArgb(200, 240, 190) },
            { ThemeResourceKey.PeachOrange, Color.FromArgb(255, 210, 170) },
            { ThemeResourceKey.SB_LabelNoParameter, Color.FromArgb(242, 242, 242) },
            { ThemeResourceKey.SB_LabelTypeParameter, Color.FromArgb(255, 246, 170) },
            { ThemeResourceKey.SB_LabelInstanceParameter, Color.FromArgb(208, 224, 208) },
            { ThemeResourceKey.SB_LabelSharedParameter, Color.FromArgb(228, 208, 246) },
            { ThemeResourceKey.SB_LabelNewParameter, Color.FromArgb(176, 216, 248) },
            { ThemeResourceKey.SB_LabelNewSharedParameter, Color.FromArgb(255, 232, 186) },
            { ThemeResourceKey.SB_LabelNewType, Color.FromArgb(170, 230, 170) },
            { ThemeResourceKey.SB_LabelChangedInstanceType, Color.FromArgb(255, 190, 140) },
            { ThemeResourceKey.SB_LabelChangedParameterGroup, Color.FromArgb(250, 180, 180) },
            { ThemeResourceKey.SB_LabelChangedParameterType, Color.FromArgb(245, 205, 120) },
            { ThemeResourceKey.SB_LabelChangedBuiltInParameterType, Color.FromArgb(210, 180, 150) }
        };

        /// <summary>
        /// The colour of the key.
        /// </summary>
        public static Color GetColor(ThemeResourceKey key)
        {
            return _colors[key];
        }
    }
}
