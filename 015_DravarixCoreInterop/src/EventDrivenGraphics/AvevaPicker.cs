using Dravarix.Base.Utils.App;
using Dravarix.Core.Utils;
using Dravarix.Base.Addin.Picking;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using Dravarix.Core.Interop.GraphicalAid;
using Dravarix.Base.Geometry;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    /// Defines a method to listen to event driven PDMS drafting window pick information
    /// </summary>
    /// <seealso cref="IPicker" />
    internal class AvevaPicker : Component, IPicker
    {
        #region Fields

        private static int CurrentUniqueId;

        #endregion

        #region Constructors

        public AvevaPicker(IContainer components,
            PickerMode mode, string shortId, string defaultPrompt)
        {
            if (this.InDesignMode())
            {
                return;
            }

            components.Add(this);
            Mode = mode;
            Id = $"Dravarix{DravarixAddin.Customer}{shortId}{++CurrentUniqueId}";
            DefaultPrompt = defaultPrompt;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the mode of this picker, i.e. either any or a single element of type(s).
        /// </summary>
        private PickerMode Mode { get; }

        /// <summary>
        /// Gets the identifier of this picker instance.
        /// </summary>
        private string Id { get; }

        /// <summary>
        /// True if the picker may pick more than once before the pick is stopped.
        /// </summary>
        private bool MultiPick { get; }

        /// <summary>
        /// Gets the initial prompt text definition to display.
        /// </summary>
        private string DefaultPrompt { get; }

        /// <summary>
        /// Gets and sets whether the check box should be blocked from setting the check state.
        /// </summary>
        private bool Blocked { get; set; }

        /// <summary>
        /// Gets and sets, if <see cref="CurrentPacket"/> is not null, the prompt is taken from there.
        /// </summary>
        private PickPacket CurrentPacket { get; set; }

        #region IPicker Memebrs

        /// <summary>
        /// Gets the current prompt to display
        /// </summary>
        /// <value>
        /// The prompt.
        /// </value>
        public string Prompt => CurrentPacket?.Prompt ?? DefaultPrompt;

        /// <summary>
        /// Returns true if the pick is active
        /// </summary>
        /// <value>
        /// true if this instance is active; otherwise, false.
        /// </value>
        public bool IsActive => CurrentPacket != null;

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            Execute.TrySilentCatch(() => StopPick());
            base.Dispose(disposing);
        }

        #region StartPick members

        /// <summary>
        /// Tries to add a new PickPacket for an item to an active drafting session.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public void StartPick(string prompt = null)
        {
            if (CurrentPacket != null)
            {
                return;
            }

            switch (Mode)
            {
                case PickerMode.Element:
                    PickPacketControl.AddElementPick(CreatePacket(prompt ?? DefaultPrompt, AvevaPickable.Any));
                    break;

                case PickerMode.BuildingElement:
                    PickPacketControl.AddElementPick(CreatePacket(prompt ?? DefaultPrompt, AvevaPickable.Building));
                    break;

                case PickerMode.SupportOrBuildingElement:
                    PickPacketControl.AddElementPick(CreatePacket(prompt ?? DefaultPrompt, AvevaPickable.SupportRelated));
                    break;

                case PickerMode.SupportOrTemplateElement:
                    PickPacketControl.AddElementPick(CreatePacket(prompt ?? DefaultPrompt, AvevaPickable.SupportToTemplateRelated));
                    break;

                case PickerMode.Position:
                    PickPacketControl.AddPositionPick(CreatePacket(prompt ?? DefaultPrompt, AvevaPickable.Any));
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Tries to add a new PickPacket of pickables for an active drafting session.
        /// </summary>
        protected PickPacket CreatePacket(string prompt, IPickable pickable)
        {
            PickPacket pickPacket = new PickPacket(Id, prompt, pickable);
            pickPacket.Started += Packet_Started;
            pickPacket.Picked += Packet_Picked;
            pickPacket.Closed += Packet_Closed;
            return pickPacket;
        }

        /// <summary>
        /// Stops the picking process for both, <see cref="IPickIdentifier" /> and
        /// <see cref="IPositionIdentifier" />
        /// </summary>
        public void StopPick()
        {
            if (CurrentPacket == null)
            {
                return;
            }

            PickPacketControl.Remove(CurrentPacket);
        }

        #endregion
        #region Events

        /// <summary>
        /// Occurs when a pick command has been accepted.
        /// Gets fired before any pick is registered, thus an actual pick can still be cancelled.
        /// </summary>
        public event EventHandler Started;

        /// <summary>
        /// Occurs when an <see cref="PickEventArgs"/> information has been picked.
        /// Can be used to cancel the picking process.
        /// </summary>
        public event EventHandler<PickEventArgs> Picked;

        /// <summary>
        /// Occurs when this instance has been stopped.
        /// </summary>
        public event EventHandler Closed;

        #region Packet Events

        /// <summary>
        /// Called when the pick packet has been started.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Packet_Started(object sender, EventArgs e)
        {
            CurrentPacket = (PickPacket)sender;
            Started?.Invoke(this, EventArgs.Empty);

            Blocked = true;
            if (CheckBox != null)
            {
                CheckBox.Checked = true;
                CheckBox.ForeColor = Color.DarkRed;
                CheckBox.BackColor = SystemColors.ActiveCaption;
            }
            Blocked = false;
        }

        /// <summary>
        /// Called when the pick packet detected a pick.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PickEventArgs"/> instance containing the event data.</param>
        private void Packet_Picked(object sender, PickEventArgs e)
        {
            Picked?.Invoke(this, e);
        }

        /// <summary>
        /// Called when the pick packet has been closed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Packet_Closed(object sender, EventArgs e)
        {
            CurrentPacket = null;
            Closed?.Invoke(this, EventArgs.Empty);

            Blocked = true;
            if (CheckBox != null)
            {
                CheckBox.Checked = false;
                CheckBox.ForeColor = SystemColors.ControlText;
                CheckBox.BackColor = SystemColors.Control;
            }
            Blocked = false;
        }

        #endregion
        #endregion

        #region CheckBox

        /// <summary>
        /// Gets and sets the linked check box
        /// </summary>
        private CheckBox CheckBox { get; set; }

        /// <summary>
        /// Links a checkbox.
        /// The user may check this box to start picking or uncheck it to stop picking.
        /// The check box will be checked as long as this instance is active.
        /// </summary>
        /// <param name="checkBox">The check box.</param>
        public void LinkCheckBox(CheckBox checkBox)
        {
            CheckBox = checkBox;
            CheckBox.CheckedChanged += CheckBox_CheckedChanged;
        }

        /// <summary>
        /// Called when the link check box changes its state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Blocked)
            {
                return;
            }

            Execute.TrySilentCatch(() =>
            {
                if (CheckBox.Checked)
                {
                    StartPick(null);
                }
                else
                {
                    StopPick();
                }
            });
        }

        #endregion
    }
}
