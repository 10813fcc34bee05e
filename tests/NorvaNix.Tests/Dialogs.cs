using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Windows Forms tests share the application's open forms: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NorvaNix.Tests
{
    /// <summary>
    /// Answers the dialogs a job shows: while the job runs, a Windows Forms timer hands each form
    /// that is shown to the answer, which closes it (for example by pressing one of its buttons).
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Runs the job and gives the captions of the forms answered, in order.
        /// </summary>
        public static List<string> Answer(Action job, Action<Form> answer)
        {
            var answered = new List<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !answered.Contains(f)).ToList())
                {
                    answered.Add(form);
                    answer(form);
                }
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Dispose();
            }
            return answered.Select(f => f.Text).ToList();
        }

        /// <summary>
        /// Presses the form's button with that text.
        /// </summary>
        public static void Press(Control form, string text)
        {
            Controls(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>
        /// The text of a message box (Mono's MessageBoxForm); null for other forms.
        /// </summary>
        public static string MessageText(Form form)
        {
            return form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
        }

        // Mono's file dialog takes the names typed in its file name box, each in quotes when there are several.
        public static void PickFiles(Form form, params string[] paths)
        {
            Controls(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\""));
            ((Button)form.AcceptButton).PerformClick();
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
