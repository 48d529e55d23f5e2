/*
 * Check box that publishes filter states: when checked, States holds the linked property's present
 * state, and when unchecked, an empty set. Linking a property subscribes to CheckedChanged and
 * recomputes States at once. Each later change queues the connected collectors for refresh and
 * raises AfterCheckedChanged.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Utils.App;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class FilteringCheckBox : CheckBox, IStatesProvider
    {
        public event EventHandler AfterCheckedChanged;

        /// <summary>
        /// Never filled in this class, so unchecking publishes no state.
        /// </summary>
        private StateSet StatesForUnchecked { get; } = new StateSet();

        private StateSet StatesForChecked { get; } = new StateSet();

        /// <summary>
        /// Swapped between the two sets above on each change.
        /// </summary>
        [Browsable(false)] public StateSet States { get; private set; } = new StateSet();


        [Browsable(false)] public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        /// <summary>
        /// Gets / sets the description of the filtering option, i.e. the displayed text of the check box (optional).
        /// </summary>
        [Category("Custom"), Description("Enforce the given text no matter what property is linked.")]
        public string EnforcedText { get; set; }

        [Browsable(false)] private IPresentProperty _property;
        public IPresentProperty Property
        {
            get => _property;
            set
            {
                // Null is ignored, so once a property is linked it can be swapped but not removed.
                if (value == null)
                {
                    return;
                }

                // Subscribes only on the first link, so later swaps don't add duplicate handlers.
                if (_property == null)
                {
                    CheckedChanged += OnCheckedChanged;
                }

                _property = value;

                StatesForChecked.Clear();
                StatesForChecked.Add(value.Present);
                // Recomputes States immediately, so a newly linked property takes effect without a
                // toggle.
                OnCheckedChanged(this, EventArgs.Empty);
            }
        }

        public override string Text
        {
            get =>
                !string.IsNullOrEmpty(EnforcedText) ? EnforcedText : (Property?.Caption ?? base.Text);
            set => base.Text = value;
        }


        public void OnCheckedChanged(object sender, EventArgs e)
        {
            // With no property linked, nothing is queued and AfterCheckedChanged isn't raised.
            if (Property == null)
            {
                DravarixLog.Warning($"Property unset for {this}");
                return;
            }

            States = Checked ? StatesForChecked : StatesForUnchecked;
            FilterStateManager.EnqueueRefreshables(ConnectedCollectors);

            AfterCheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return "FilteringCheckBox `" + Name + "`";
        }
    }
}
