namespace NorvaNix.Wpf.Styles
{
    /// <summary>
    /// Names of the theme colours. NorvaNix.Wpf.Controls.SharedResourcesExtensions.GetColor gives
    /// the colour of each.
    /// </summary>
    public enum ThemeResourceKey
    {
        OliveGreen,
        LightGrayWhiteLate,
        Red2,
        YellowLight,
        CyanBlueGreenLight,
        GrayGreen,
        PurpleLight,
        CyanBlueLight,
        CreamYellow,
        Orange,
        GreenLight,
        PeachOrange,
        SB_LabelNoParameter,
        SB_LabelTypeParameter,
        SB_LabelInstanceParameter,
        SB_LabelSharedParameter,
        SB_LabelNewParameter,
        SB_LabelNewSharedParameter,
        SB_LabelNewType,
        SB_LabelChangedInstanceType,
        SB_LabelChangedParameterGroup,
        SB_LabelChangedParameterType,
        SB_LabelChangedBuiltInParameterType
    }
}
