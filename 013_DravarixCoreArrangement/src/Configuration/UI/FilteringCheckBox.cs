/*
 * A check box that publishes one property's present state as its States while checked and an empty
 * set while unchecked. It queues connected collectors with FilterStateManager on every change.
 * Assigning Property hooks CheckedChanged once and syncs States at once, and AfterCheckedChanged
 * follows each update.
 */
namespace Dravarix.Core.Arrangement.Configuration.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Dravarix.Base.Catalog.Configuration;
    using Dravarix.Base.Utils;

    public class FilteringCheckBox : CheckBox, IStatesProvider
    {
        #region Events

        public event EventHandler AfterCheckedChanged;
        
        #endregion

        #region Fields

        [Browsable(false)]
        private IPresentProperty _property;

        #endregion

        #region Properties

        public IPresentProperty Property
        {
            get
            {
                return this._property;
            }

            set
            {
                if (value == null)
                { return; }

                // A null backing field means no property has been set yet, so the handler is
                // subscribed exactly once; null assignments never get this far.
                if (this._property == null)
                {
                    this.CheckedChanged += this.OnCheckedChanged;
                }

                this._property = value;
                this.StatesForChecked.Clear();

                this.StatesForChecked.Add(value.Present);
                // Runs the handler directly so States matches the current check state without
                // waiting for a toggle.
                this.OnCheckedChanged(this, EventArgs.Empty);
            }
        }

        [Category("Custom")]
        [Description("Enforce the given text no matter what property is linked.")]
        public string EnforcedText { get; set; }

        public override string Text
        {
            get
            {
                // Caption order is EnforcedText when non-empty, then the property's caption, then
                // the plain control text.
                if (!string.IsNullOrEmpty(this.EnforcedText))
                { return this.EnforcedText; }

                return this.Property?.Caption ?? base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        private StateSet StatesForUnchecked { get; } = new StateSet();

        private StateSet StatesForChecked { get; } = new StateSet();

        #endregion

        #region IStatesProvider

        [Browsable(false)]
        public StateSet States { get; private set; } = new StateSet();

        [Browsable(false)]
        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        #endregion

        #region Methods

        public void OnCheckedChanged(object sender, EventArgs e)
        {
            if (this.Property == null)
            {
                DravarixLog.Warning($"Property unset for {this}");
                return;
            }

            // States is switched to point at one of the two stored sets rather than copied. It
            // holds the checked set only while Checked is true, and the unchecked set is never
            // filled in this class.
            this.States = this.Checked ? this.StatesForChecked : this.StatesForUnchecked;
            FilterStateManager.EnqueueRefreshables(this.ConnectedCollectors);

            this.AfterCheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString() => $"FilteringCheckBox `{this.Name}`";

        #endregion
    }
}
