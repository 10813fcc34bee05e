using System.Drawing;
using System.Windows.Forms;

namespace NorvaNix.ProgressBar
{
    /// <summary>
    /// The progress window: a bar, a comment line and a Cancel button.
    /// </summary>
    internal class FormProgress : Form
    {
        internal System.Windows.Forms.ProgressBar progressBar;
        internal Label labelComment;
        internal Button buttonCancel;

        public FormProgress()
        {
            progressBar = new System.Windows.Forms.ProgressBar { Name = "progressBar", Location = new Point(12, 12), Size = new Size(400, 20), MarqueeAnimationSpeed = 30 };
            labelComment = new Label { Name = "labelComment", Location = new Point(12, 40), Size = new Size(400, 20), AutoEllipsis = true };
            buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Location = new Point(337, 66), Size = new Size(75, 23), Visible = false };

            Name = "FormProgress";
            ClientSize = new Size(424, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { progressBar, labelComment, buttonCancel });
        }
    }
}
