/*
 * Combo box that lists items of type TU and reads and writes the selection as the TU item's Value
 * of type T. Each item is shown through its Caption member, and the list is a drop-down that
 * cannot be typed into. Callers fill it through SetItems, which clears the list, adds the items
 * and picks an initial selection, because Items is hidden from code outside the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Geometry;
using Dravarix.Core.Interop.WindowsForms.AttributeControls;

namespace Dravarix.Base.Addin.UserInterface
{
    public class AttributeComboBox<TU, T> : ComboBox where TU : class, ISelectableAttribute<T>
    {
        #region Constructors
        public AttributeComboBox()
        {
            InitializeComponent();
            DisplayMember = "Caption";
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public AttributeComboBox(IContainer container) : this()
        {
            container.Add(this);
        }
        #endregion

        #region Summary
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public T SelectedValue
        {
            get
            {
                // With nothing selected, the getter gives default(T), such as 0 for int or null
                // for a reference type.
                return SelectedItem != null ? ((TU)SelectedItem).Value : default(T);
            }
            set
            {
                // The first item whose Value equals the given value is selected; if none matches,
                // SelectedItem becomes null and the selection is cleared.
                SelectedItem = Items.Cast<TU>().FirstOrDefault(i => i.Value.Equals(value));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected new ObjectCollection Items => base.Items;

        public void SetItems(IEnumerable<TU> items, T defaultItem = default(T))
        {
            Items.Clear();
            foreach(TU item in items)
                Items.Add(item);
            // A default of default(T) means no choice was given, so the first item is selected;
            // for int, passing 0 gives the same result as passing nothing.
            if (!EqualityComparer<T>.Default.Equals(defaultItem, default(T)) || Items.Count == 0)
                SelectedValue = defaultItem;
            else
                SelectedItem = Items[0];
        }
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion

        #region Fields
        private IContainer components;
        #endregion
    }
}
