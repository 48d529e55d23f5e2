using Dravarix.Core.Arrangement.UserInterface.DetailProviders;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Interop.WindowsForms;

namespace Dravarix.Core.Arrangement.UserInterface
{
    /// <summary>
    /// Owner-drawn list box whose rows come from DetailProvider; it has no tooltips and needs the
    /// provider set before drawing.
    /// </summary>
    public class DetailedListBox<T> : ListBox where T : class
    {
        #region Components

        #region Fields
        private readonly IContainer components;
        #endregion

        #region Methods

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // detailedListBox
            // 
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.FormattingEnabled = true;
            this.IntegralHeight = false;
            if (this.InDesignMode()) { this.ResumeLayout(false); return; }
            this.DrawItem += new DrawItemEventHandler(DrawItemHandler);
            this.MeasureItem += new MeasureItemEventHandler(MeasureItemHandler);
            this.SelectedIndexChanged += new EventHandler(SelectedIndexChangedHandler);

            this.ResumeLayout(false);
        }

        /// <summary>
        ///     Fill with list of packages and set selected package.
        /// </summary>
        /// <param name="items"> items </param>
        /// <param name="selectedItem"> selectedItem </param>
        public void RefillWith(T[] items, T selectedItem)
        {
            Items.Clear();
            Items.AddRange(items);
            this.Refresh();
            // An empty array disables the list.
            this.Enabled = items.Length != 0;
            // The selection is kept only if the item is in the new array; setting it raises
            // EntitySelected through SelectedIndexChanged.
            if(selectedItem != null && items.Contains(selectedItem))
            {
                this.SelectedItem = selectedItem;
            }
        }
        #endregion

        #endregion

        #region Constructors
        public DetailedListBox()
        {
            this.components = new Container();
            InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        ///     fires if a package has been selected
        /// </summary>
        public event EventHandler EntitySelected;
        #endregion

        #region EventHandlers

        #region DrawingItem
        /// <inheritdoc />
        /// <summary>
        ///     Handles the <see cref="E:DrawItem" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.Windows.Forms.DrawItemEventArgs" /> instance containing the event data.</param>
        private void DrawItemHandler(object sender, DrawItemEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                {
                    if (this.Enabled)
                    {
                        e.DrawBackground();
                        e.DrawFocusRectangle();
                    }
                    if (e.Index >= 0 && e.Index < this.Items.Count)
                    {
                        var item = this.Items[e.Index] as T;
                        if (item != null)
                        {
                            this.DetailProvider.DrawItem(item, e);
                        }
                    }
                });
        }
        /// <summary>
        ///     Handles the <see cref="E:MeasureItem" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.Windows.Forms.MeasureItemEventArgs" /> instance containing the event data.</param>
        private void MeasureItemHandler(object sender, MeasureItemEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                {
                    var size = DetailProvider.GetItemSize();
                    e.ItemWidth = size.Width;
                    e.ItemHeight = size.Height;
                });
        }
        #endregion

        #region Selected
        /// <summary>
        /// Fires on every index change, including ones from code, unlike the combo box, which fires
        /// only on user commits.
        /// </summary>
        private void SelectedIndexChangedHandler(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () =>
                {
                    EntitySelected?.Invoke(this, new EventArgs());
                });
        }
        #endregion

        #region DataBinding
        public IDetailProvider<T> DetailProvider { get; set; }
        #endregion
        #endregion
    }
}
