/*
 * Shows a modal form with a prompt label, one text box prefilled from input, and OK and Cancel
 * buttons. OK is the form's accept button and Cancel its cancel button. The text box contents are
 * then written back into input.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public class InputTextDialog
    {
        public static DialogResult Show(ref string input, string text, string title)
        {
            // One 26-pixel row plus 72 pixels for the label and buttons gives a 300 × 98 client
            // area.
            var countBoxes = 1;
            var itemHeight = countBoxes * 26;
            var clientSize = new Size(300, 72 + itemHeight);
            var form = new Form
            {
                ClientSize = clientSize,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                Text = title
            };
            var label = new Label
            {
                Location = new Point(6, 9),
                Size = new Size(clientSize.Width - 12, 28),
                Text = text
            };
            form.Controls.Add(label);
            var textBox = new TextBox
            {
                Location = new Point(6, 40),
                Size = new Size(clientSize.Width - 12, 26),
                Text = input
            };
            form.Controls.Add(textBox);
            var okButton = new Button
            {
                DialogResult = DialogResult.OK,
                Location = new Point(6, 40 + itemHeight),
                Name = "okButton",
                Size = new Size(75, 26),
                Text = "&OK"
            };
            form.Controls.Add(okButton);
            var cancelButton = new Button
            {
                DialogResult = DialogResult.Cancel,
                Location = new Point(clientSize.Width - 81, 40 + itemHeight),
                Name = "cancelButton",
                Size = new Size(75, 26),
                Text = "&Cancel"
            };
            form.Controls.Add(cancelButton);
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
            var result = form.ShowDialog();
            // The text is copied back even when the user cancels, so callers must check the
            // returned DialogResult before trusting input.
            input = textBox.Text;
            form.Dispose();
            return result;
        }
    }
}
