/*
 * Builds and shows a modal form that asks the user to pick from a collection of items, as radio
 * buttons for a single choice or check boxes for several. Each item becomes one button row with
 * its text from the caller's formatter and the item itself in Tag. After the form closes, the
 * checked rows are read back through their Tag values. Both public methods go through the private
 * Show, which sizes the form from the item count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public static class InputChoiceDialog
    {
        public static DialogResult ShowRadio<T>(string text, string title, ICollection<T> items, Func<T, string> formatItems,
            out T selectedItem, T defaultOption = default(T))
        {
            var result = Show(text, title, items, formatItems, true, out ICollection<T> selectedItems, defaultOption);
            // Gives default(T) when the collection was empty and no row could be checked.
            selectedItem = selectedItems.FirstOrDefault();
            return result;
        }
        public static DialogResult ShowChecked<T>(string text, string title, ICollection<T> items, Func<T, string> formatItem,
            out ICollection<T> selectedItems)
        {
            return Show(text, title, items, formatItem, false, out selectedItems);
        }

        private static DialogResult Show<T>(string text, string title, ICollection<T> items, Func<T, string> formatItem,
            bool radioIfTrueElseCheck, out ICollection<T> selectedItems, T defaultItem = default(T))
        {
            // Each row takes 23 pixels, and 72 more pixels hold the label and the button row. For
            // 3 items, 69 + 72 gives a client height of 141.
            var itemHeight = items.Count * 23;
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
            IList<ButtonBase> boxes = new List<ButtonBase>();
            var i = 0;
            foreach (var itemEach in items)
            {
                if (radioIfTrueElseCheck)
                {
                    // Radio buttons on the same form exclude each other, so at most one stays
                    // checked.
                    var radioButton = new RadioButton
                    {
                        Checked = EqualityComparer<T>.Default.Equals(defaultItem, default(T)) ? i == 0 : EqualityComparer<T>.Default.Equals(itemEach, defaultItem),
                        Location = new Point(12, 40 + i * 23),
                        Size = new Size(clientSize.Width - 40, 17),
                        Text = formatItem(itemEach),
                        Tag = itemEach
                    };
                    boxes.Add(radioButton);
                    form.Controls.Add(radioButton);
                }
                else
                {
                    // Check boxes all start unchecked; ShowChecked takes no default.
                    var checkBox = new CheckBox
                    {
                        Location = new Point(12, 40 + i * 23),
                        Size = new Size(clientSize.Width - 40, 17),
                        Text = formatItem(itemEach),
                        Tag = itemEach
                    };
                    boxes.Add(checkBox);
                    form.Controls.Add(checkBox);
                }
                i++;
            }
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
            // The checked rows are read whether the user pressed OK or Cancel, and before Dispose,
            // so callers must check the returned result.
            selectedItems = boxes.Where(b => b.IsChecked()).Select(b => (T) b.Tag).ToArray();
            form.Dispose();
            return result;
        }

        /// <summary>
        /// CheckBox and RadioButton each declare their own Checked, so the shared ButtonBase needs
        /// a type switch; any other button type counts as unchecked.
        /// </summary>
        private static bool IsChecked(this ButtonBase button)
        {
            switch (button)
            {
                case CheckBox checkBox:
                    return checkBox.Checked;
                case RadioButton radioButton:
                    return radioButton.Checked;
            }
            return false;
        }
    }
}
