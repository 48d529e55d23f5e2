/*
 * A radio button that publishes one property's present state as its States while checked and an
 * empty set otherwise. Whenever the check changes, it queues connected collectors with
 * FilterStateManager. Assigning Property hooks CheckedChanged once and syncs States right away.
 * Unlike the check-box version, it raises AfterCheckedChanged only when the button becomes
 * checked.
 */
namespace Dravarix.Core.Arrangement.Configuration.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Dravarix.Base.Catalog.Configuration;
    using Dravarix.Base.Utils;

    public class FilteringRadioButton : RadioButton, IStatesProvider
    {
        #region Events

        public event EventHandler AfterCheckedChanged;
        
        #endregion

        #region Fields

        [Browsable(false)]
        private IPresentProperty _property;

        #endregion

        #region Properties
        #pragma warning disable CA1044 // Properties should not be write only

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

                // Subscribes only on the first non-null assignment, so later property swaps do not
                // add a second handler.
                if (this._property == null)
                {
                    this.CheckedChanged += this.OnCheckedChanged;
                }

                this._property = value;
                this.StatesForChecked.Clear();

                this.StatesForChecked.Add(value.Present);
                // The direct call brings States in line with the current check state as soon as
                // the property is known.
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
                // Text comes from EnforcedText if non-empty, otherwise the property's caption,
                // otherwise the control's own text.
                if (!string.IsNullOrEmpty(this.EnforcedText))
                { return this.EnforcedText; }

                return this.Property?.Caption ?? base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        #pragma warning restore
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

            // A reference switch between the two stored sets. The unchecked set is never filled
            // here, so an unchecked button contributes no states.
            this.States = this.Checked ? this.StatesForChecked : this.StatesForUnchecked;
            FilterStateManager.EnqueueRefreshables(this.ConnectedCollectors);

            // An unchecked button still queues refreshes above but does not notify listeners.
            if (this.Checked)
            {
                this.AfterCheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override string ToString() => $"FilteringRadioButton `{this.Name}`";

        #endregion
    }
}
