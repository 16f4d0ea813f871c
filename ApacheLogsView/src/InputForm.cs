/*
 * Builds a fixed dialog with one label and text box per prompt, stacked 50 px apart, plus OK and
 * Cancel, and shows it modally over MainForm._MainForm. The private Ask shows the form and returns
 * the box texts in prompt order, or null on cancel. The public ShowInputForm overloads wrap Ask
 * for one value by ref, one value returned, or two values by ref.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ApacheLogsView
{
    /// <summary>
    /// Asks the user for one or two lines of text.
    /// </summary>
    public class InputForm : Form
    {
        private readonly TextBox[] boxes;

        private InputForm(string title, string[] prompts, string[] values)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // The height grows 50 px per prompt: one prompt gives 110, two give 160. The buttons
            // sit 35 px above the bottom edge.
            ClientSize = new Size(380, 60 + 50 * prompts.Length);
            boxes = new TextBox[prompts.Length];
            for (int i = 0; i < prompts.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 12 + 50 * i);
                label.Text = prompts[i];
                boxes[i] = new TextBox();
                boxes[i].SetBounds(12, 30 + 50 * i, 356, 20);
                // A null start value shows as an empty box. values must be at least as long as
                // prompts.
                boxes[i].Text = values[i] ?? string.Empty;
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            Button ok = new Button();
            ok.Text = "OK";
            // The buttons' DialogResult closes the modal form without click handlers. Enter and
            // Escape reach them through AcceptButton and CancelButton.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(212, ClientSize.Height - 35, 75, 23);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(293, ClientSize.Height - 35, 75, 23);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            if (MainForm.DarkMode) DarkTheme.EnableDarkMode(this);
        }

        private static string[] Ask(string title, string[] prompts, string[] values)
        {
            // The texts are read after ShowDialog returns but before the using block disposes the
            // form.
            using (InputForm f = new InputForm(title, prompts, values))
            {
                // Any result other than OK, including closing the window, returns null.
                if (f.ShowDialog(MainForm._MainForm) != DialogResult.OK)
                {
                    return null;
                }
                string[] result = new string[f.boxes.Length];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = f.boxes[i].Text;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns false when the user cancels; value is then left as it was.
        /// </summary>
        public static bool ShowInputForm(string title, string prompt, ref string value)
        {
            string[] r = Ask(title, new[] { prompt }, new[] { value });
            if (r == null) return false;
            value = r[0];
            return true;
        }

        /// <summary>
        /// Returns the text entered, or null when the user cancels.
        /// </summary>
        public static string ShowInputForm(string title, string prompt, string defaultValue)
        {
            string[] r = Ask(title, new[] { prompt }, new[] { defaultValue });
            return r == null ? null : r[0];
        }

        public static string ShowInputForm(string title, string prompt)
        {
            return ShowInputForm(title, prompt, string.Empty);
        }

        /// <summary>
        /// Asks for two values at once; returns false when the user cancels.
        /// </summary>
        public static bool ShowInputForm(string title, string prompt1, ref string value1, string prompt2, ref string value2)
        {
            // Both values change together on OK, and neither changes on cancel.
            string[] r = Ask(title, new[] { prompt1, prompt2 }, new[] { value1, value2 });
            if (r == null) return false;
            value1 = r[0];
            value2 = r[1];
            return true;
        }
    }
}
