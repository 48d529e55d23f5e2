/*
 * Checked list of demander properties that acts as both a state collector and a state provider in
 * a chain of filters. Refresh gathers the States of every upstream provider into CollectedStates,
 * then lets each item recompute whether its property counts, repaints the box and queues the
 * downstream collectors with FilterStateManager. An item whose property is not fulfilled by the
 * collected states is drawn with a disabled check box but keeps its checked flag. Checking or
 * unchecking an item adds its property to States or removes it, and queues the downstream
 * collectors.
 */
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class EntityCheckedListBox : CheckedListBox, IStatesCollector, IStatesProvider
    {
        /// <summary>
        /// Every new item starts checked and keeps its insertion position as its index. The
        /// ItemCheck handler is wired only when the box was empty, and the remove-then-add pair
        /// keeps it to a single subscription.
        /// </summary>
        public void SetContent(params IDemanderPresentProperty[] items)
        {
            var isFreshStart = Items.Count == 0;
            Items.Clear();

            foreach (var item in items)
            {
                Items.Add(new EntityCheckedListBoxItem(item, this, Items.Count), isChecked: true);
            }

            if (isFreshStart)
            {
                ItemCheck -= EntityCheckedListBox_ItemCheck;
                ItemCheck += EntityCheckedListBox_ItemCheck;
            }

            Refresh();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if(DesignMode)
            {
                base.OnDrawItem(e);
                return;
            }
            // Unfulfilled properties are painted by hand as disabled, showing the current checked
            // state; fulfilled ones use the default drawing.
            if (e.Index >= 0 && Items[e.Index] is EntityCheckedListBoxItem item && !item.Property.IsFulfilledBy(CollectedStates))
            {
                var checkBoxState = GetItemChecked(e.Index) ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled;
                var checkSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, checkBoxState);
                // The glyph sits 1 pixel inside the bounds, and the text starts 3 pixels right of
                // the glyph.
                CheckBoxRenderer.DrawCheckBox(e.Graphics,
                                              new Point(e.Bounds.X + 1, e.Bounds.Y + 1),
                                              new Rectangle(new Point(e.Bounds.X + checkSize.Width + 3, e.Bounds.Y), new Size(e.Bounds.Width - checkSize.Width, e.Bounds.Height)),
                                              item.Property.ToString(),
                                              Font,
                                              TextFormatFlags.Default,
                                              false,
                                              checkBoxState);
            }
            else
            {
                base.OnDrawItem(e);
            }
        }

        /// <summary>
        /// ItemCheck fires before the new check state is applied, so NewValue is used rather than
        /// GetItemChecked.
        /// </summary>
        void EntityCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            (Items[e.Index] as EntityCheckedListBoxItem)?.SetStateTo(e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// CollectedStates must be rebuilt before the items apply, because Apply tests fulfilment
        /// against it; the final enqueue also reaches the collectors when the list is empty.
        /// </summary>
        public void Refresh()
        {
            // A new set each time, so states from providers removed since the last refresh do not
            // remain.
            CollectedStates = new StateSet();
            foreach (var provider in StatesProviders)
            {
                CollectedStates.Add(provider.States);
            }

            foreach (EntityCheckedListBoxItem item in Items)
            {
                item.Apply();
            }
            base.Refresh();
            FilterStateManager.EnqueueRefreshables(ConnectedCollectors);
        }

        public override string ToString()
        {
            return $"EntityCheckedListBox `{Name}`";
        }

        [Browsable(false)]
        public StateSet CollectedStates { get; private set; } = new StateSet();

        /// <summary>
        /// Upstream sources whose States are merged into CollectedStates; being a HashSet, each
        /// provider is counted once.
        /// </summary>
        [Browsable(false)]
        public ICollection<IStatesProvider> StatesProviders { get; } = new HashSet<IStatesProvider>();

        /// <summary>
        /// Properties of items that are both checked and fulfilled; this is what downstream
        /// collectors read from the box.
        /// </summary>
        [Browsable(false)]
        public StateSet States { get; } = new StateSet();

        /// <summary>
        /// Downstream collectors that are queued for refresh whenever States may have changed.
        /// </summary>
        [Browsable(false)]
        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();
    }
}
