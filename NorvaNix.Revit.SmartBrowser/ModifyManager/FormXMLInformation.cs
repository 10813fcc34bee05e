using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    /// <summary>
    /// Shows and edits the information of a catalog file (who made and changed it, when, and why).
    /// In history mode a list above the fields picks the entry shown.
    /// </summary>
    public class FormXMLInformation : Form
    {
        private Dictionary<string, XmlInformation> _history;

        public FormXMLInformation()
        {
            InitializeComponent();
            Ac.Mui.Localization.SetControlsText(this);
        }

        #region Properties

        public Button ButtonOK => buttonOk;
        public TextBox TextBoxCompanyName => textBoxCompanyName;
        public TextBox TextBoxDateCreated => textBoxDateCreated;
        public TextBox TextBoxDateModified => textBoxDateModified;
        public TextBox TextBoxPersonCreated => textBoxPersonCreated;
        public TextBox TextBoxPersonModified => textBoxPersonModified;
        public TextBox TextBoxShortDescription => textBoxShortDescription;
        public RichTextBox RichTextBoxDescription => richTextBoxDescription;
        internal Button ButtonCancel => buttonCancel;

        #endregion Properties

        /// <summary>
        /// The fields show the information.
        /// </summary>
        public void ShowInformation(XmlInformation information)
        {
            textBoxCompanyName.Text = information.CompanyName;
            textBoxPersonCreated.Text = information.PersonCreated;
            textBoxDateCreated.Text = information.DateCreated;
            textBoxPersonModified.Text = information.PersonModified;
            textBoxDateModified.Text = information.DateModified;
            textBoxShortDescription.Text = information.ShortDescription;
            richTextBoxDescription.Text = information.ModificationDescription;
        }

        /// <summary>
        /// The information takes the fields' values.
        /// </summary>
        public void ReadInformation(XmlInformation information)
        {
            information.CompanyName = textBoxCompanyName.Text;
            information.PersonCreated = textBoxPersonCreated.Text;
            information.DateCreated = textBoxDateCreated.Text;
            information.PersonModified = textBoxPersonModified.Text;
            information.DateModified = textBoxDateModified.Text;
            information.ShortDescription = textBoxShortDescription.Text;
            information.ModificationDescription = richTextBoxDescription.Text;
        }

        /// <summary>
        /// History mode: the job's entries by name, the first one shown.
        /// </summary>
        public void InitializeHistoryControl(string jobName, Dictionary<string, XmlInformation> entries)
        {
            _history = entries;
            Text += " - " + jobName;
            comboBoxHistory.Visible = true;
            comboBoxHistory.Items.AddRange(entries.Keys.ToArray());
            comboBoxHistory.SelectedIndex = 0;
        }

        private void comboBoxHistory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ShowInformation(_history[comboBoxHistory.SelectedItem.ToString()]);
        }

        #region Designer

        private TableLayoutPanel tableLayoutPanelMain;
        private ComboBox comboBoxHistory;
        private TextBox textBoxCompanyName;
        private TextBox textBoxPersonCreated;
        private TextBox textBoxDateCreated;
        private TextBox textBoxPersonModified;
        private TextBox textBoxDateModified;
        private TextBox textBoxShortDescription;
        private RichTextBox richTextBoxDescription;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.comboBoxHistory = new ComboBox();
            this.richTextBoxDescription = new RichTextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanelMain
            //
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.Padding = new Padding(8);
            //
            // comboBoxHistory
            //
            this.comboBoxHistory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxHistory.Dock = DockStyle.Fill;
            this.comboBoxHistory.Name = "comboBoxHistory";
            this.comboBoxHistory.Visible = false;
            this.comboBoxHistory.SelectedIndexChanged += new System.EventHandler(this.comboBoxHistory_SelectedIndexChanged);
            this.tableLayoutPanelMain.Controls.Add(this.comboBoxHistory, 1, 0);
            this.textBoxCompanyName = AddField("labelCompanyName", "Company Name", 1);
            this.textBoxPersonCreated = AddField("labelPersonCreated", "Created By", 2);
            this.textBoxDateCreated = AddField("labelDateCreated", "Date Created", 3);
            this.textBoxPersonModified = AddField("labelPersonModified", "Modified By", 4);
            this.textBoxDateModified = AddField("labelDateModified", "Date Modified", 5);
            this.textBoxShortDescription = AddField("labelShortDescription", "Short Description", 6);
            this.tableLayoutPanelMain.Controls.Add(new Label { Name = "labelDescription", Text = "Description", AutoSize = true, Margin = new Padding(3, 6, 3, 0) }, 0, 7);
            //
            // richTextBoxDescription
            //
            this.richTextBoxDescription.Dock = DockStyle.Fill;
            this.richTextBoxDescription.Name = "richTextBoxDescription";
            this.tableLayoutPanelMain.Controls.Add(this.richTextBoxDescription, 1, 7);
            //
            // buttonOk, buttonCancel
            //
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Text = "OK";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.Add(this.buttonCancel);
            buttons.Controls.Add(this.buttonOk);
            this.tableLayoutPanelMain.Controls.Add(buttons, 0, 8);
            this.tableLayoutPanelMain.SetColumnSpan(buttons, 2);
            this.tableLayoutPanelMain.RowCount = 9;
            for (int i = 0; i < 9; i++)
            {
                this.tableLayoutPanelMain.RowStyles.Add(i == 7 ? new RowStyle(SizeType.Percent, 100F) : new RowStyle());
            }
            //
            // FormXMLInformation
            //
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(460, 400);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "FormXMLInformation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Job Storing Information";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TextBox AddField(string labelName, string labelText, int row)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill, Name = labelName.Replace("label", "textBox") };
            this.tableLayoutPanelMain.Controls.Add(new Label { Name = labelName, Text = labelText, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            this.tableLayoutPanelMain.Controls.Add(textBox, 1, row);
            return textBox;
        }

        #endregion Designer
    }
}
