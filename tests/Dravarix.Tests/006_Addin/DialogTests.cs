/*
 * Drives the modal input dialogs without a user. WinForms.WhenShown takes a callback that fills in
 * the shown form and clicks its accept or cancel button. Each test registers its callback before
 * calling the dialog's static Show method, then checks the returned DialogResult and the out or
 * ref values.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.UserInterface;
using Xunit;

namespace Dravarix.Tests.Addin
{
    [Collection("006 Addin")]
    public class DialogTests
    {
        [Fact]
        public void InputTextDialogReturnsTheTypedTextOnOk()
        {
            var input = "old";
            // The callback is registered first because Show does not return until the form is
            // closed.
            WinForms.WhenShown(form =>
            {
                form.Find<TextBox>().Text = "new name";
                ((Button) form.AcceptButton).PerformClick();
            });

            // The text is passed by ref and receives the typed text once OK is clicked.
            Assert.Equal(DialogResult.OK, InputTextDialog.Show(ref input, "Name?", "Title"));
            Assert.Equal("new name", input);
        }

        [Fact]
        public void InputTextDialogCancelled()
        {
            var input = "old";
            WinForms.WhenShown(form => ((Button) form.CancelButton).PerformClick());

            Assert.Equal(DialogResult.Cancel, InputTextDialog.Show(ref input, "Name?", "Title"));
        }

        [Fact]
        public void InputChoiceDialogRadioOffersTheDefaultAndReturnsTheChosenItem()
        {
            var items = new[] { "A", "B", "C" };
            bool? defaultChecked = null;
            WinForms.WhenShown(form =>
            {
                // The display function lower-cases each item, so the radio buttons read "a", "b"
                // and "c". The default "B" should appear as "b" already checked.
                defaultChecked = form.Find<RadioButton>(r => r.Text == "b").Checked;
                form.Find<RadioButton>(r => r.Text == "c").Checked = true;
                ((Button) form.AcceptButton).PerformClick();
            });

            var result = InputChoiceDialog.ShowRadio("Which?", "Title", items, i => i.ToLowerInvariant(), out var selected, "B");

            Assert.Equal(DialogResult.OK, result);
            Assert.True(defaultChecked);
            // The selection is the item "C" itself, not its display text "c".
            Assert.Equal("C", selected);
        }

        [Theory]
        [InlineData("")]
        [InlineData("A C")]
        public void InputChoiceDialogCheckedReturnsTheCheckedItems(string checkedTexts)
        {
            // The empty case checks no boxes and expects an empty selection; "A C" checks two
            // boxes and expects exactly those two items back.
            var toCheck = checkedTexts.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            WinForms.WhenShown(form =>
            {
                foreach (var text in toCheck)
                {
                    form.Find<CheckBox>(c => c.Text == text).Checked = true;
                }

                ((Button) form.AcceptButton).PerformClick();
            });

            InputChoiceDialog.ShowChecked("Which?", "Title", new[] { "A", "B", "C" }, i => i, out var selected);

            Assert.Equal(toCheck, selected);
        }
    }
}
