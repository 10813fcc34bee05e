namespace Contracts
{
    /// <summary>
    /// One set of theme resources: the shared set or the set of one theme.
    /// </summary>
    public interface IThemeResources
    {
    }

    /// <summary>
    /// The themes a view can be shown in.
    /// </summary>
    public enum ThemeType
    {
        Light,
        Dark
    }
}

namespace AcControls
{
    using Contracts;

    /// <summary>
    /// Resources shared by every theme.
    /// </summary>
    public class CommonTheme : IThemeResources
    {
    }

    /// <summary>
    /// Resources of the light theme.
    /// </summary>
    public class LightTheme : IThemeResources
    {
    }

    /// <summary>
    /// Resources of the dark theme.
    /// </summary>
    public class DarkTheme : IThemeResources
    {
    }
}
