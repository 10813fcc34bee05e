#region Using directives
using System.Windows;
#endregion

namespace NorvaNix.CommonControls.Notification;
public partial class NotificationWindow : Window {
    #region Constructors and destructors
    public NotificationWindow() {
        // Applies NotificationWindow.xaml; without it, anything declared in that markup is
        // ignored.
        InitializeComponent();
    }
    #endregion
}
