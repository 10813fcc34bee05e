using System;
using System.Windows;
using System.Windows.Media;

namespace NorvaNix.Common.UI
{
    /// <summary>
    /// Places windows on the screen.
    /// </summary>
    public static class WindowStateSettingsHelper
    {
        /// <summary>
        /// Moves the window's top-left corner to the mouse pointer, keeping the window inside the
        /// working area of the screen the pointer is on.
        /// </summary>
        public static void SetFormLocationByMouse(Window window)
        {
            var mouse = System.Windows.Forms.Control.MousePosition;
            var area = System.Windows.Forms.Screen.FromPoint(mouse).WorkingArea;
            // Screen pixels to the window's device-independent units.
            var fromDevice = PresentationSource.FromVisual(window)?.CompositionTarget.TransformFromDevice ?? Matrix.Identity;
            var pointer = fromDevice.Transform(new Point(mouse.X, mouse.Y));
            var topLeft = fromDevice.Transform(new Point(area.Left, area.Top));
            var bottomRight = fromDevice.Transform(new Point(area.Right, area.Bottom));

            window.Left = Math.Max(topLeft.X, Math.Min(pointer.X, bottomRight.X - window.ActualWidth));
            window.Top = Math.Max(topLeft.Y, Math.Min(pointer.Y, bottomRight.Y - window.ActualHeight));
        }
    }
}
