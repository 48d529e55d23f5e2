/*
 * A list view of model elements with type icons and a toolbar for adding, editing and removing
 * them. Buttons, file import and drag-drop never change the rows themselves; they raise
 * ElementsAdd, ElementsEdit or ElementsRemove. The rows change only through UpdateWith, which
 * reconciles them with a new element collection. Each row is named by GetUniqueKey, and that key
 * drives duplicate checks and reconciliation. Row icons come from IconCache and are stored once
 * per key in IconList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Graphics;
using Dravarix.Core.Interop.Properties;
using Dravarix.Core.Interop.WindowsForms.Icons;

namespace Dravarix.Core.Interop.WindowsForms.ElementsList
{
    public partial class ElementsList : DravarixUserControl
    {
        /// <summary>
        /// These events carry the affected elements to the host; raising them does not alter the
        /// list.
        /// </summary>
        public event EventHandler<ElementsEventArgs> ElementsAdd;
        public event EventHandler<ElementsEventArgs> ElementsEdit;
        public event EventHandler<ElementsEventArgs> ElementsRemove;
        public event EventHandler<ElementsEventArgs> SelectedElementsChanged;

        public ElementsList()
        {
            InitializeComponent();

            AddColumns();
        }

        /// <summary>
        /// Derived controls override this to add columns. Column 0 stays the name column, which
        /// UpdateWith stretches to fill the width the others leave.
        /// </summary>
        protected virtual void AddColumns()
        {
            ItemList.Columns.Add(new ColumnHeader { Text = "Name" });
        }

        /// <summary>
        /// Reconciles by key rather than rebuilding. Rows whose key is gone are removed and
        /// elements with an unseen key are added. Rows with a kept key keep their ListViewItem, Tag
        /// and sub-items. A null or non-element argument clears the list.
        /// </summary>
        public virtual void UpdateWith(object rawItems)
        {
            ItemList.BeginUpdate();

            if (rawItems == null)
            {
                ItemList.Items.Clear();
                ItemList.EndUpdate();
                return;
            }

            if (!(rawItems is IEnumerable<IAddinElement> items))
            {
                ItemList.Items.Clear();
                ItemList.EndUpdate();
                return;
            }

            // Distinct drops repeated references first, since ToDictionary throws on a duplicate
            // element.
            ICollection<IAddinElement> newValues = items.Distinct().ToArray();
            IDictionary<IAddinElement, string> newItems = newValues.ToDictionary(e => e, e => GetUniqueKey(e));
            HashSet<string> newKeys = newItems.Values.ToHashSet();

            // The rows are copied to a list first, so removing rows does not change the collection
            // being enumerated.
            List<ListViewItem> listViewItems = ItemList.Items.OfType<ListViewItem>().ToList();
            HashSet<string> existingKeys = listViewItems.Select(i => i.Name).ToHashSet();

            foreach (ListViewItem existingItem in listViewItems)
                if (!newKeys.Contains(existingItem.Name))
                    ItemList.Items.Remove(existingItem);

            // If two new elements share a key, both pass this check, but AddItem finds the first
            // one's row and skips the second.
            foreach (IAddinElement newValue in newValues)
                if (!existingKeys.Contains(newItems[newValue]))
                    AddItem(newValue);

            ItemList.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.None);
            // For a 192-pixel list whose other columns total 100 pixels, column 0 becomes 192 −
            // 100 − 4 = 88; it never drops below 50.
            double filledSpace = 0;
            for (int i = 1; i < ItemList.Columns.Count; i++)
            {
                ItemList.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                filledSpace += ItemList.Columns[i].Width;
            }
            ItemList.Columns[0].Width = (int)Math.Max(50, ItemList.Width - filledSpace - 4);
            ItemList.EndUpdate();
        }

        public void SetAddCeEnabled(bool value)
        {
            AddCe.Enabled = value;
        }

        /// <summary>
        /// Returns the existing row when the key is already listed, so repeated calls never
        /// duplicate rows. Objects that are not elements get a row with the fixed key "error" and
        /// no Tag.
        /// </summary>
        protected virtual ListViewItem AddItem(object obj)
        {
            // Add any objects that are not IAddinElement
            if (!(obj is IAddinElement element))
                return ItemList.Items.Add("error", obj.ToString(), "ERROR");

            string key = GetUniqueKey(element);
            ListViewItem item = ItemList.Items[key];
            if (item == null)
            {
                item = ItemList.Items.Add(key, element.Name, LoadElementIcon(element));
                // Sub-items are added before Tag is set, so AddSubItem overrides must use the
                // element parameter, not the item's Tag.
                AddSubItem(item, element);
                item.Tag = element;
            }
            return item;
        }

        /// <summary>
        /// Empty hook; overrides fill the columns added in AddColumns, in column order.
        /// </summary>
        protected virtual void AddSubItem(ListViewItem listItem, IAddinElement element) { }

        /// <summary>
        /// Each icon is added to IconList only once per key, so rows of the same type share one
        /// image entry.
        /// </summary>
        private string LoadElementIcon(IAddinElement element)
        {
            string iconName = IconCache.GetImageKeyFor(element);
            if (!IconList.Images.ContainsKey(iconName))
                IconList.Images.Add(iconName, IconCache.GetImageFor(element));
            return iconName;
        }

        /// <summary>
        /// The key is also ListViewItem.Name, and UpdateWith, AddItem and IsValidAndNew compare by
        /// it. For example, tubing named "T1" gets "T1/Tube", a rod "T1/Rod", and anything else
        /// plain "T1". Two other elements with the same name therefore count as one row.
        /// </summary>
        private static string GetUniqueKey(IAddinElement element)
        {
            string prefix = element.Name;
            // Tubing which are exactly together have the same name but
            //      should still appear as two distinct items.
            if (element is ITubing)
                return prefix + "/Tube";
            if (element is IRod)
                return prefix + "/Rod";
            return prefix;
        }

        /// <summary>
        /// Rows whose element is not usable are left out. The query is lazy, so the selection is
        /// read whenever the receiver enumerates it.
        /// </summary>
        private IEnumerable<IAddinElement> GetValidSelectedElements()
        {
            return ItemList.SelectedItems.OfType<ListViewItem>()
                .Select(item => item.Tag as IAddinElement)
                .Where(element => element.IsUsable());
        }

        private void ItemList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            SelectedElementsChanged?.Invoke(sender, new ElementsEventArgs(GetValidSelectedElements()));
        }

        /// <summary>
        /// Makes the first valid selected element the current element, and only when it is an
        /// IElement.
        /// </summary>
        private void ItemList_DoubleClick(object sender, EventArgs e)
        {
            ExecuteWithoutRefreshAndWithoutBlock(() =>
            {
                if (GetValidSelectedElements().FirstOrDefault() is IElement aueElement)
                {
                    Current.Element = aueElement;
                }
            });
        }

        public bool ShowAddInputButton
        {
            get => AddInput.Visible;
            set => AddInput.Visible = value;
        }

        public bool ShowAddFileButton
        {
            get => AddFile.Visible;
            set => AddFile.Visible = value;
        }

        public bool ShowAddDrawlistButton
        {
            get => AddDrawlist.Visible;
            set => AddDrawlist.Visible = value;
        }

        public bool ShowEditButton
        {
            get => Edit.Visible;
            set => Edit.Visible = value;
        }

        /// <summary>
        /// Compares by key, so an element counts as listed when another element with the same name
        /// and kind is already shown.
        /// </summary>
        private bool IsValidAndNew(IAddinElement element)
        {
            return element.IsUsable() && !ItemList.Items.ContainsKey(GetUniqueKey(element));
        }

        /// <summary>
        /// Nothing is raised when the current element is unusable or already listed.
        /// </summary>
        private void AddCe_Click(object sender, EventArgs e)
        {
            IAddinElement element = Current.Element;
            if (IsValidAndNew(element))
                ElementsAdd?.Invoke(sender, new ElementsEventArgs(new[] { element }));
        }

        private void AddInput_Click(object sender, EventArgs e)
        {
        }

        private void AddFile_Click(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // Cancelling the dialog ends without an event or a message.
                if (AddFileDialog.ShowDialog() != DialogResult.OK) return;
                using (StreamReader s = new StreamReader(AddFileDialog.FileName, true))
                {
                    List<string> invalidRows = new List<string>();
                    List<IAddinElement> elements = new List<IAddinElement>();
                    int i = 0;

                    while (!s.EndOfStream)
                    {
                        // Each line is trimmed and then passed through AdjustLine before lookup; a
                        // blank line that fails lookup is skipped without being reported.
                        string inputJustTrimmed = s.ReadLine()?.Trim();
                        string input = AdjustLine(inputJustTrimmed);

                        if (ElementFactory.TryGet(input, out IElement element))
                            elements.Add(element);
                        else if (!string.IsNullOrEmpty(inputJustTrimmed))
                            invalidRows.Add($"Line {i + 1}: {inputJustTrimmed}{(inputJustTrimmed != input ? " (" + input + ")" : "")}");

                        i++;
                    }

                    // Elements from the file are not filtered by IsValidAndNew, and the counts in
                    // both messages are lines resolved, not rows added.
                    if (elements.Any())
                        ElementsAdd?.Invoke(sender, new ElementsEventArgs(elements));

                    if (invalidRows.Count > 0)
                    {
                        MessageBox.Show(
                            $"There were {elements.Count} elements added to the list. {Environment.NewLine}{Environment.NewLine}" +
                            $"Elements of the following lines were not found:{Environment.NewLine}" +
                            string.Join(Environment.NewLine, invalidRows.ToArray()),
                            "Import partly failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(
                            $"All {elements.Count} elements of the file are added to the list.",
                            "Import successful completed",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }, "Unhandled Exception");
        }

        /// <summary>
        /// Identity by default; SetAdjustLineFunc lets the host rewrite each trimmed line of an
        /// imported file before lookup.
        /// </summary>
        private Func<string, string> AdjustLine { get; set; } = s => s;

        public void SetAdjustLineFunc(Func<string, string> adjustLineFunc)
        {
            AdjustLine = adjustLineFunc;
        }

        /// <summary>
        /// Only usable members not yet listed are sent, and no event is raised when none remain.
        /// </summary>
        private void AddDrawlist_Click(object sender, EventArgs e)
        {
            ElementsEventArgs args = new ElementsEventArgs(
                Drawlist.Members.Where(m => IsValidAndNew(m)));
            if (args.Elements.Any())
                ElementsAdd?.Invoke(sender, args);
        }

        private void Edit_Click(object sender, EventArgs e)
        {
            ElementsEdit?.Invoke(sender, new ElementsEventArgs(GetValidSelectedElements()));
        }

        private void RemoveSelected_Click(object sender, EventArgs e)
        {
            ElementsRemove?.Invoke(sender, new ElementsEventArgs(GetValidSelectedElements()));
        }

        /// <summary>
        /// Sends every row's Tag unfiltered, unlike RemoveSelected, which goes through
        /// GetValidSelectedElements.
        /// </summary>
        private void RemoveAll_Click(object sender, EventArgs e)
        {
            ElementsRemove?.Invoke(sender, new ElementsEventArgs(ItemList.Items.OfType<ListViewItem>()
                .Select(item => item.Tag as IAddinElement)));
        }

        /// <summary>
        /// A drop is accepted only when the data has a format named "Elements", the same format
        /// OnDragDrop reads.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(nameof(Elements)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Only DbElement entries of the dropped ArrayList are used, and those the factory cannot
        /// convert are dropped. The event is raised even when nothing remains, with the control as
        /// sender.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            IEnumerable<IAddinElement> elements = ((ArrayList)e.Data.GetData(nameof(Elements)))
                .OfType<DbElement>().Select(ele => AvevaElementFactory.GetOrNull(ele))
                .Where(ele => ele != null);
            ElementsAdd?.Invoke(this, new ElementsEventArgs(elements));
        }

        /// <summary>
        /// Clicking the column already sorted ascending switches it to descending; any other click
        /// sorts that column ascending. Assigning ListViewItemSorter re-sorts the rows.
        /// </summary>
        private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            SortOrder order = SortOrder.Ascending;
            if (ItemList.ListViewItemSorter is ListViewItemComparer comparer
                && comparer.Column == e.Column && comparer.SortOrder == SortOrder.Ascending)
                order = SortOrder.Descending;
            ItemList.ListViewItemSorter = new ListViewItemComparer(e.Column, order);
        }

        /// <summary>
        /// Orders rows by the text of one column using ordinal comparison, so "B" comes before "a";
        /// descending swaps the arguments.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            public ListViewItemComparer(int column, SortOrder sortOrder = SortOrder.Ascending)
            {
                Column = column;
                SortOrder = sortOrder;
            }

            public int Column { get; }

            public SortOrder SortOrder { get; }

            public int Compare(object x, object y)
            {
                if (SortOrder == SortOrder.Descending)
                    return string.CompareOrdinal(TextOf(y), TextOf(x));
                return string.CompareOrdinal(TextOf(x), TextOf(y));
            }

            /// <summary>
            /// Index 0 is the row's own text; higher indexes are the sub-items added by AddSubItem.
            /// </summary>
            private string TextOf(object obj)
            {
                ListViewItem item = obj as ListViewItem;
                if (obj == null)
                    return null;
                return item.SubItems[Column].Text;
            }
        }
    }
}
