/*
 * Tests of the ElementsList and ElementTextBox widgets, each shown in a form. ElementsList only
 * raises ElementsAdd and ElementsRemove; the test keeps its own list of shown elements and pushes
 * it back with UpdateWith, so the rows reflect what those handlers do. The helpers click toolbar
 * buttons by name, read the row texts, and search a form's controls recursively for the file
 * dialog's fields. WinForms.WhenShown handles forms that open during a click, including a message
 * box that opens from inside the dialog.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Interop.WindowsForms.ElementsList;
using Dravarix.Core.Interop.WindowsForms.TextBoxes;
using Dravarix.Tests.Addin;
using Xunit;

namespace Dravarix.Tests.Interop
{
    [Collection("006 Addin")]
    public class WidgetTests
    {
        private static void Click(ElementsList list, string button) =>
            list.Find<ToolStrip>().Items[button].PerformClick();

        private static IEnumerable<string> Rows(ListView items) => items.Items.Cast<ListViewItem>().Select(i => i.Text);

        /// <summary>
        /// Walks the tree depth first, listing each control before its children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void ElementsAreAddedFromTheCurrentElementAndAFileAndRemoved()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                var shown = new List<IAddinElement>();
                var list = new ElementsList();
                // Concat keeps duplicates, so the single row after two AddCe clicks comes from the
                // list itself, not from this handler.
                list.ElementsAdd += (s, e) => list.UpdateWith(shown = shown.Concat(e.Elements).ToList());
                list.ElementsRemove += (s, e) => list.UpdateWith(shown = shown.Except(e.Elements).ToList());
                var items = list.Find<ListView>();
                using (var form = new Form())
                {
                    form.Controls.Add(list);
                    form.Show();
                    Current.Element = ElementFactory.GetOrNull("/ZONE");
                    Click(list, "AddCe");
                    Click(list, "AddCe");
                    Assert.Equal(new[] { "/ZONE" }, Rows(items));

                    var file = Path.Combine(Path.GetTempPath(), "dravarix-015-elements.txt");
                    // /SITE resolves, /NOWHERE does not, and the blank line is not an element
                    // name. The import adds one row and reports a partial failure.
                    File.WriteAllLines(file, new[] { "/SITE", "/NOWHERE", "" });
                    string message = null;
                    WinForms.WhenShown(dialog =>
                    {
                        // The dialog offers the file name the list asks for.
                        Descendants(dialog).OfType<ComboBox>().First(c => c.Text == "Elements.txt").Text = file;
                        // The handler for the message box is registered inside the dialog handler,
                        // before Open is clicked, so it is in place when the message appears.
                        WinForms.WhenShown(box =>
                        {
                            message = box.Text;
                            box.Close();
                        });
                        // Removing "&" drops the mnemonic marker from the button's text before
                        // comparing it with "Open".
                        Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                    });
                    Click(list, "AddFile");
                    Assert.Equal(new[] { "/ZONE", "/SITE" }, Rows(items));
                    Assert.Equal("Import partly failed", message);

                    // Selecting the first row and removing it takes /ZONE away and leaves /SITE.
                    items.Items[0].Selected = true;
                    Click(list, "RemoveSelected");
                    Assert.Equal(new[] { "/SITE" }, Rows(items));
                }
            });
        }

        /// <summary>
        /// Subclassing exposes the protected OnKeyUp, so a typed text followed by a key press can
        /// be simulated.
        /// </summary>
        private class KeyedElementTextBox : ElementTextBox
        {
            public void Type(string text, Keys key)
            {
                Text = text;
                OnKeyUp(new KeyEventArgs(key));
            }
        }

        [Fact]
        public void AnElementTextBoxTakesTheCurrentElementAndATypedNameAndGoesBackOnEscape()
        {
            InteropHost.Run(() =>
            {
                InteropHost.Open();
                var box = new KeyedElementTextBox();
                var button = new Button();
                var confirmed = 0;
                box.TextChangeConfirmed += (s, e) => confirmed++;
                box.LinkCeButton(button);
                using (var form = new Form())
                {
                    form.Controls.Add(box);
                    form.Show();
                    Current.Element = ElementFactory.GetOrNull("/ZONE");
                    button.PerformClick();
                    Assert.Equal("/ZONE", box.SelectedElement.Name);

                    box.Type("/SITE", Keys.Return);
                    Assert.Equal("/SITE", box.SelectedElement.Name);
                    box.Type("/NOWHERE", Keys.Return);
                    Assert.Null(box.SelectedElement);
                    // Escape brings back the last element that resolved, /SITE, in both
                    // SelectedElement and the text.
                    box.Type("/NOWHERE", Keys.Escape);

                    Assert.Equal("/SITE", box.SelectedElement.Name);
                    Assert.Equal("/SITE", box.Text);
                    // One confirmation for each of the four actions: the CE button, Return on
                    // /SITE, Return on /NOWHERE, and Escape.
                    Assert.Equal(4, confirmed);
                }
            });
        }
    }
}
