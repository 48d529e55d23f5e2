/*
 * Text box for an optional 3D position, using the same edit cycle as the numeric box: key releases
 * recolour pending or invalid text, Enter or leaving confirms, and Escape restores. Empty text or
 * the word "unset" means no position; this is a valid entry and is held as null in ValueOrNull.
 * Other text is parsed by AvevaPositionExtensions.TryCreate. Confirmed positions are written back
 * in PML format. An edit counts as a change only when exactly one side is null or when the squared
 * distance between the two positions exceeds MinimalChangeSquared.
 */
using Dravarix.Base.Addin.UserInterface;
using System;
using System.Windows.Forms;
using Dravarix.Core.Exceptions;
using System.ComponentModel;
using Dravarix.Base.Geometry;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    public class PositionTextBox : TextBox
    {
        [Browsable(false)]
        public IPosition ValueOrNull { get; private set; }

        /// <summary>
        /// This is compared with a squared distance, so points up to about 0.07 apart (the square
        /// root of 0.005) count as unchanged.
        /// </summary>
        private double MinimalChangeSquared { get; } = 0.005;
        private string DefaultString { get; } = "unset";

        public event EventHandler ValidValueChangeConfirmed;
        public event EventHandler<ValueEventArgs<IPosition>> ValueChangedButNotConfirmed;

        [DefaultValue(true)]
        public bool ConfirmOnLeave { get; set; } = true;

        public PositionTextBox()
        {
            if (this.InDesignMode()) return;

            this.KeyUp += this.PositionTextBox_KeyUp;
            this.Leave += this.PositionTextBox_Leave;
        }

        // may return null, but true
        private bool TryParseText(string text, out IPosition value)
        {
            text = text.Trim();
            // SetValue writes "unset" for null, so the text it shows for no position parses back
            // to null.
            if (string.IsNullOrEmpty(text) || text == this.DefaultString)
            {
                value = null;
                return true;
            }
            return AvevaPositionExtensions.TryCreate(text, out value);
        }

        private bool HasChanged(IPosition newValue, IPosition oldValue)
        {
            // Two nulls are equal, and null against a position is always a change, so
            // DistanceSquared is only called with two positions.
            if (newValue == null && oldValue == null) return false;
            if (newValue == null || oldValue == null) return true;
            return Math.Abs(newValue.DistanceSquared(oldValue)) > this.MinimalChangeSquared;
        }

        private void ConfirmValue()
        {
            if (this.TryParseText(this.Text, out IPosition newValue) == false) return;

            // Clearing the text to empty or to "unset" confirms null when a position was set.
            if (this.HasChanged(newValue, this.ValueOrNull))
            {
                this.SetValue(newValue);
                this.ValidValueChangeConfirmed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetValue(IPosition value)
        {
            this.ValueOrNull = value;
            this.Text = this.ValueOrNull?.ToPmlFormat() ?? this.DefaultString;
            // Recolours rather than simply resetting the colour, so the text just written is
            // checked against the new value.
            this.UpdateAppearance();
        }

        public void RefreshWith(IPosition value, string text)
        {
            this.ValueOrNull = value;
            this.Text = text;
            this.UpdateAppearance();
        }

        private void UpdateAppearance(bool withChangedNotification = false)
        {
            if (this.TryParseText(this.Text, out IPosition newValue))
            {
                if (this.HasChanged(newValue, this.ValueOrNull))
                {
                    this.BackColor = this.Enabled ? System.Drawing.Color.PaleGoldenrod : System.Drawing.SystemColors.Window;
                    if (withChangedNotification)
                        this.ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<IPosition>(newValue));
                }
                else
                    this.BackColor = System.Drawing.SystemColors.Window;

            }
            else
            {
                this.BackColor = this.Enabled ? System.Drawing.Color.LightSalmon : System.Drawing.SystemColors.Window;
                // Invalid text raises the event with arguments whose IsValid is false and whose
                // Value is null, unlike the numeric box.
                if (withChangedNotification)
                    this.ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<IPosition>());
            }
            this.Refresh();
        }

        private void PositionTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        this.ConfirmValue();
                        this.SelectNextControl((Control)sender, !e.Shift, true, true, true);
                        break;

                    case Keys.Escape:
                        // Rewrites the text from the confirmed position, or "unset" when there is
                        // none, discarding the edit.
                        this.SetValue(this.ValueOrNull);
                        break;

                    default:
                        this.UpdateAppearance(withChangedNotification: true);
                        break;
                }
            });
        }

        private void PositionTextBox_Leave(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (this.ConfirmOnLeave)
                    this.ConfirmValue();
            });
        }
    }
}
