using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorvaNix.Revit.SmartBrowser.XMLDataClases;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// The saved modification jobs. Open closes the dialog with OK to modify the selected job;
    /// History shows the selected job's history.
    /// </summary>
    public class FormSavedJobs : Form
    {
        public FormSavedJobs(List<SavedJob> jobs)
        {
            InitializeComponent();
            foreach (var name in new[] { SBGlobalConstants.ColumnName_JobName, SBGlobalConstants.ColumnName_OriginalFileName, SBGlobalConstants.ColumnName_OriginailFilePath,
                SBGlobalConstants.ColumnName_JobFolder, SBGlobalConstants.ColumnName_ModificationRunDate })
            {
                dataGridViewJobs.Columns.Add(name, name);
            }
            foreach (var job in jobs)
            {
                var index = dataGridViewJobs.Rows.Add(job.JobName, job.OriginalFileName, job.OriginalFilePath, Path.GetDirectoryName(job.JobOriginalFilePath), job.ModificationRunDate);
                dataGridViewJobs.Rows[index].Tag = job;
            }
            Ac.Mui.Localization.SetControlsText(this);
        }

        /// <summary>
        /// The job of the current row; null when there is none.
        /// </summary>
        public SavedJob SelectedJob => dataGridViewJobs.CurrentRow?.Tag as SavedJob;

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (SelectedJob != null)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void buttonShowHistory_Click(object sender, EventArgs e)
        {
            SelectedJob?.ShowHistory();
        }

        #region Designer

        private DataGridView dataGridViewJobs;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private Button buttonOpen;
        private Button buttonShowHistory;
        private Button buttonClose;

        private void InitializeComponent()
        {
            this.dataGridViewJobs = new DataGridView();
            this.flowLayoutPanelButtons = new FlowLayoutPanel();
            this.buttonOpen = new Button();
            this.buttonShowHistory = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            //
            // dataGridViewJobs
            //
            this.dataGridViewJobs.AllowUserToAddRows = false;
            this.dataGridViewJobs.AllowUserToDeleteRows = false;
            this.dataGridViewJobs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewJobs.Dock = DockStyle.Fill;
            this.dataGridViewJobs.MultiSelect = false;
            this.dataGridViewJobs.Name = "dataGridViewJobs";
            this.dataGridViewJobs.ReadOnly = true;
            this.dataGridViewJobs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewJobs.CellDoubleClick += new DataGridViewCellEventHandler(this.buttonOpen_Click);
            //
            // buttons
            //
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Text = "Open";
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.buttonShowHistory.AutoSize = true;
            this.buttonShowHistory.Name = "buttonShowHistory";
            this.buttonShowHistory.Text = "History";
            this.buttonShowHistory.Click += new EventHandler(this.buttonShowHistory_Click);
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Text = "Close";
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.Dock = DockStyle.Bottom;
            this.flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonClose);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonOpen);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonShowHistory);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            //
            // FormSavedJobs
            //
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(720, 360);
            this.Controls.Add(this.dataGridViewJobs);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.Name = "FormSavedJobs";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Saved Jobs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
