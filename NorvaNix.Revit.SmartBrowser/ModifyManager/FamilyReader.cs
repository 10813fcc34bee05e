using System;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;

namespace NorvaNix.Revit.SmartBrowser.ModifyManager
{
    public static class FamilyReader
    {
        /// <summary>
        /// Shows the information in FormXMLInformation; OK writes the fields back into it (a new
        /// one when there is none) and gives true. Unless an existing entry is edited, it is first
        /// marked as modified now by the current user (and created, when it has no creator yet).
        /// </summary>
        public static bool XmlInformationDataFill(ref XmlInformation xmlInformation, bool editExisting, string caption, bool readOnly = false, string okText = "", bool hideCancel = false, bool topMost = false)
        {
            var information = xmlInformation ?? new XmlInformation();
            using (var form = new FormXMLInformation())
            {
                form.Text = caption;
                form.ShowInformation(information);
                if (!editExisting)
                {
                    form.TextBoxPersonModified.Text = Environment.UserName;
                    form.TextBoxDateModified.Text = DateTime.Now.ToString();
                    if (string.IsNullOrEmpty(form.TextBoxPersonCreated.Text))
                    {
                        form.TextBoxPersonCreated.Text = form.TextBoxPersonModified.Text;
                        form.TextBoxDateCreated.Text = form.TextBoxDateModified.Text;
                    }
                }
                form.ButtonOK.Visible = !readOnly;
                form.ButtonOK.Text = string.IsNullOrEmpty(okText) ? form.ButtonOK.Text : okText;
                form.ButtonCancel.Visible = !hideCancel;
                form.TopMost = topMost;
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                form.ReadInformation(information);
            }
            xmlInformation = information;
            return true;
        }
    }
}
