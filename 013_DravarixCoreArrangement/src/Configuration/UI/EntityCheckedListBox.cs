/*
 * Shows a list of checkable properties and publishes the checked ones that are still fulfilled as
 * this box's own States. States gathered from other providers decide which entries count as
 * fulfilled. SetContent swaps the entries. Refresh then merges every provider's States into
 * CollectedStates, reapplies each entry and queues connected collectors with FilterStateManager.
 * Unfulfilled entries are drawn greyed and drop out of States, though they keep their check mark.
 * User clicks reach the entries through an ItemCheck handler that is attached once.
 */
namespace Dravarix.Core.Arrangement.Configuration.UI
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using Dravarix.Base.Catalog.Configuration;

    public class EntityCheckedListBox : CheckedListBox, IStatesCollector, IStatesProvider
    {
        #region IStatesCollector

        [Browsable(false)]
        public StateSet CollectedStates { get; private set; } = new StateSet();

        [Browsable(false)]
        public ICollection<IStatesProvider> StatesProviders { get; } = new HashSet<IStatesProvider>();
        
        #endregion

        #region IStatesProvider

        [Browsable(false)]
        public StateSet States { get; } = new StateSet();

        [Browsable(false)]
        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        #endregion

        private bool itemCheckAttached;

        public void SetContent(params IDemanderPresentProperty[] items)
        {
            // Read before the handler is attached below, so the subscription happens on the first
            // call only and repeated calls do not stack handlers.
            bool isFirstTime = !this.itemCheckAttached;
            // Old properties leave States before their entries are cleared; otherwise they would
            // stay published after the entries vanish.
            foreach (EntityCheckedListBoxItem oldItem in this.Items)
            {
                this.States.Remove(oldItem.Property);
            }

            this.Items.Clear();
            
            foreach (IDemanderPresentProperty item in items)
            {
                // Each entry is added checked and records its position, taken as the count before
                // the add, so three items get 0, 1 and 2. Apply later looks that index up in
                // CheckedIndices.
                this.Items.Add(new EntityCheckedListBoxItem(item, this, this.Items.Count), true);
            }

            if (isFirstTime)
            {
                this.ItemCheck += new ItemCheckEventHandler(this.EntityCheckedListBox_ItemCheck);
                this.itemCheckAttached = true;
            }

            this.Refresh();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (this.DesignMode)
            {
                base.OnDrawItem(e);
                return;
            }

            if (e.Index >= 0 && this.Items[e.Index] is EntityCheckedListBoxItem item)
            {
                if (!item.Property.IsFulfilledBy(this.CollectedStates))
                {
                    CheckBoxState state = this.GetItemChecked(e.Index) ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled;

                    Size squareSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, state);

                    // The glyph sits one pixel inside the bounds and the text starts after it with
                    // a gap. For a 13-pixel glyph at X 0, the text box starts at X 16 and is 13
                    // pixels narrower than the item.
                    CheckBoxRenderer.DrawCheckBox(
                        e.Graphics,
                        new System.Drawing.Point(e.Bounds.X + 1, e.Bounds.Y + 1),
                        new System.Drawing.Rectangle(
                            new System.Drawing.Point(e.Bounds.X + squareSize.Width + 3, e.Bounds.Y),
                            new Size(e.Bounds.Width - squareSize.Width, e.Bounds.Height)),
                        item.Property.ToString(),
                        this.Font,
                        TextFormatFlags.Default,
                        false,
                        state);

                    return;
                }
            }

            base.OnDrawItem(e);
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new value comes from e.NewValue
        /// rather than CheckedIndices. This path sets the state without the fulfilment test that
        /// Apply uses.
        /// </summary>
        private void EntityCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            (this.Items[e.Index] as EntityCheckedListBoxItem)?.SetStateTo(e.NewValue == CheckState.Checked);
        }

        public void Refresh()
        {
            // A fresh set each time, so states from providers that changed or were removed do not
            // linger.
            this.CollectedStates = new StateSet();

            foreach (IStatesProvider provider in this.StatesProviders)
            {
                this.CollectedStates.Add(provider.States);
            }

            foreach (EntityCheckedListBoxItem item in this.Items)
            {
                item.Apply();
            }

            base.Refresh();

            FilterStateManager.EnqueueRefreshables(this.ConnectedCollectors);
        }

        public override string ToString() => $"EntityCheckedListBox `{this.Name}`";
    }

    public class EntityCheckedListBoxItem
    {
        public IDemanderPresentProperty Property { get; }
        private EntityCheckedListBox OwningBox { get; }
        private int Index { get; }

        public EntityCheckedListBoxItem(IDemanderPresentProperty property, EntityCheckedListBox owningBox, int index)
        {
            this.Property = property;
            this.OwningBox = owningBox;
            this.Index = index;
        }

        public void SetStateTo(bool value)
        {
            if (value)
            {
                this.OwningBox.States.Add(this.Property);
            }
            else
            {
                this.OwningBox.States.Remove(this.Property);
            }

            FilterStateManager.EnqueueRefreshables(this.OwningBox.ConnectedCollectors);
        }

        public void Apply()
        {
            // The property is published only when the entry is checked and the collected states
            // fulfil it. A checked but unfulfilled entry is removed from States.
            this.SetStateTo(this.OwningBox.CheckedIndices.Contains(this.Index) && this.Property.IsFulfilledBy(this.OwningBox.CollectedStates));
        }

        public override string ToString() => this.Property.ToString();
    }
}
