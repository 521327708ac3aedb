/*
 * A small window for entering text: a multiline box shows the given text in the given font and
 * colour, above a strip with OK and Cancel. The buttons set the dialog result, so a modal show
 * returns OK or Cancel, and InputString reads the box afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PaintFramework.Widget
{
    /// <summary>
    /// A dialog to type a text in the given font and color; the caller sets its Location and Size.
    /// </summary>
    public class TextEditForm : Form
    {
        private TextBox textBox = new TextBox();

        public TextEditForm(string text, Font font, Color color)
        {
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Right;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Dock = DockStyle.Right;
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = ok.Height;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);

            this.textBox.Multiline = true;
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Text = text;
            this.textBox.Font = font;
            this.textBox.ForeColor = color;
            this.Controls.Add(this.textBox);
            // The box is added before the strip, so docking lays out the strip at the bottom first
            // and the box fills the space that remains.
            this.Controls.Add(buttons);

            // AcceptsReturn stays false, so Enter in the box presses OK instead of starting a new
            // line; Escape presses Cancel.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            // Manual, so the Location that the caller sets is kept when the form is shown.
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new Size(160, 90);
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// What was typed.
        /// </summary>
        public string InputString
        {
            get { return this.textBox.Text; }
        }
    }
}
