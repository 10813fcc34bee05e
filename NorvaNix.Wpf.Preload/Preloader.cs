namespace NorvaNix.Wpf.Preload;

/// <summary>
/// Each new object is discarded at once; only touching a type from each library matters, so a
/// replacement line must name a type that stays in the same library. The telemetry call uses
/// placeholder arguments and serves the same purpose.
/// </summary>
public static class Preloader
{
    /// <summary>
    /// Загружает все необходимые сборки (и их зависимости), создавая по одному объекту из каждой.
    /// </summary>
    public static void Load()
    {
        // NorvaNix.Wpf.Extensions
        new NorvaNix.Wpf.Extensions.WpfStylesPreload();
        // NorvaNix.Wpf.Styles
        new NorvaNix.Wpf.Styles.WpfStylesPreload();
        // NorvaNix.Wpf.Controls
        new NorvaNix.Wpf.Controls.Preload();
        // NorvaNix.Wpf.Common
        new NorvaNix.Wpf.Common.Preload();
        // Ac.WpfControls
        new Ac.WpfControls.IntegerUpDown();
        // NorvaNix.TreeListViewControl
        new NorvaNix.TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
        // NorvaNix.HelpWindow.ToolTipModlessWindow
        new NorvaNix.HelpWindow.ToolTipModlessWindow.HelpItem();
        // Microsoft.Xaml.Behaviors
        new NorvaNix.Microsoft.Xaml.Behaviors.Media.PlaySoundAction();
        // NorvaNix.DataAnalytics
        NorvaNix.DataAnalytics.TelemetryEvent.Create("dummy", "dummy", 1);
    }
}
