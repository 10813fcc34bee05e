using System.Windows.Forms;

namespace NorvaNix.ProgressBar
{
    /// <summary>
    /// One modeless progress window for the whole add-in. It lives on the caller's thread while
    /// the caller works, so SetComment and WasTerminatedByUser let it handle its pending messages
    /// (painting, a click on Cancel).
    /// </summary>
    public static class Progress
    {
        private static FormProgress _form;
        private static bool _terminatedByUser;

        public static bool IsShown => _form != null && !_form.IsDisposed && _form.Visible;

        /// <summary>
        /// True once the user pressed Cancel since the window was last shown.
        /// </summary>
        public static bool WasTerminatedByUser
        {
            get
            {
                Application.DoEvents();
                return _terminatedByUser;
            }
        }

        /// <summary>
        /// Shows the window with the caption, its progress bar at zero and without the Cancel
        /// button.
        /// </summary>
        public static void Show(string caption, bool topMost, bool showInTaskbar = false)
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = new FormProgress();
                _form.buttonCancel.Click += (s, e) => _terminatedByUser = true;
            }
            _terminatedByUser = false;
            _form.Text = caption;
            _form.TopMost = topMost;
            _form.ShowInTaskbar = showInTaskbar;
            _form.progressBar.Style = ProgressBarStyle.Blocks;
            _form.buttonCancel.Visible = false;
            _form.labelComment.Text = "";
            _form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Turns the bar into a marquee, for work of unknown length.
        /// </summary>
        public static void ProgressMargue()
        {
            _form.progressBar.Style = ProgressBarStyle.Marquee;
        }

        public static void ShowCancelButton()
        {
            _form.buttonCancel.Visible = true;
        }

        /// <summary>
        /// The line under the bar, e.g. the file being read.
        /// </summary>
        public static void SetComment(string comment)
        {
            _form.labelComment.Text = comment;
            Application.DoEvents();
        }

        /// <summary>
        /// Hides the window; with dispose it is also closed, and the next Show makes a new one.
        /// </summary>
        public static void Hide(bool dispose = false)
        {
            if (_form == null)
            {
                return;
            }
            _form.Hide();
            if (dispose)
            {
                _form.Dispose();
                _form = null;
            }
        }
    }
}
