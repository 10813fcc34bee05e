// Stand-in for the Revit API (RevitAPIUI.dll): the dockable panes that add-ins provide.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum DockPosition
    {
        Floating
    }

    /// <summary>
    /// Where a pane is shown when it first opens.
    /// </summary>
    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; }

        public Rectangle FloatingRectangle { get; private set; }

        public void SetFloatingRectangle(Rectangle rectangle)
        {
            FloatingRectangle = rectangle;
        }
    }

    /// <summary>
    /// What a provider fills in when its pane is registered.
    /// </summary>
    public class DockablePaneProviderData
    {
        public System.Windows.FrameworkElement FrameworkElement { get; set; }

        public DockablePaneState InitialState { get; } = new DockablePaneState();

        public bool VisibleByDefault { get; set; } = true;
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }
}
