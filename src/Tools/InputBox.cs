/*
 * Shows a small modal prompt for one line of text. OK and Cancel carry their DialogResult, and
 * Enter and Esc trigger them, so ShowDialog returns that result. Value reads the text box,
 * whichever button was used.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FireRecord.Tools
{
    /// <summary>Asks the user for one line of text.</summary>
    public class InputBox : Form
    {
        private readonly TextBox tbValue = new TextBox { Name = "tbValue", Left = 12, Top = 12, Width = 260 };

        public InputBox()
        {
            var btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Left = 116, Top = 44 };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 197, Top = 44 };
            this.Text = "FireRecord";
            this.ClientSize = new Size(284, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.AddRange(new Control[] { tbValue, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        public string Value
        { get { return tbValue.Text; } }
    }
}
