/*
 * Owner-drawn list box that passes item drawing and sizing to an IDetailProvider<T> and raises
 * EntitySelected whenever the selected index changes. RefillWith replaces the items, disables the
 * box when the list is empty, and restores the given selection if it is still present.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Catalog.UserInterface.DetailProviders;
using System;
using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class DetailedListBox<T> : ListBox where T : class
    {
        readonly IContainer components;

        public DetailedListBox()
        {
            components = new Container();
            InitializeComponent();
        }

        public IDetailProvider<T> DetailProvider { get; set; }

        public event EventHandler EntitySelected;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The owner-draw settings apply even in the designer; only the event wiring is skipped
        /// there.
        /// </summary>
        void InitializeComponent()
        {
            SuspendLayout();

            DrawMode = DrawMode.OwnerDrawVariable;
            FormattingEnabled = true;
            IntegralHeight = false;
            if (WindowsFormsExtensions.InDesignMode(this))
            {
                return;
            }

            // Events
            DrawItem += DrawItemHandler;
            MeasureItem += MeasureItemHandler;
            SelectedIndexChanged += SelectedIndexChangedHandler;

            ResumeLayout(false);
        }


        /// <summary>
        /// Selection is restored only when selectedItem is among the new items; otherwise
        /// SelectedItem is not set here.
        /// </summary>
        public void RefillWith(T[] items, T selectedItem)
        {
            Items.Clear();
            Items.AddRange(items);

            Refresh();

            Enabled = items.Length != 0;
            if (selectedItem != null && items.Contains(selectedItem))
            {
                SelectedItem = selectedItem;
            }
        }


        void DrawItemHandler(object sender, DrawItemEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            if (Enabled)
            {
                e.DrawBackground();
                e.DrawFocusRectangle();
            }

            // Guards against -1 and out-of-range indices, which owner-draw events can pass, for
            // example for an empty list.
            if (e.Index >= 0 && e.Index < Items.Count && Items[e.Index] is T item)
            {
                DetailProvider.DrawItem(item, e);
            }
        });


        void MeasureItemHandler(object sender, MeasureItemEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            var dimensions = DetailProvider.GetItemSize();
            e.ItemWidth = dimensions.Width;
            e.ItemHeight = dimensions.Height;
        });


        void SelectedIndexChangedHandler(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
        {
            // Also fires for selection changes made in code, including the one made by RefillWith.
            EntitySelected?.Invoke(this, EventArgs.Empty);
        });
    }
}
