/*
 * Text box that holds a confirmed double in Value and treats its text as a pending edit until that
 * edit is confirmed. On each key release it reparses the text and colours the box: pale goldenrod
 * when the text parses to a number more than MinimalChange away from Value, light salmon when it
 * does not parse, and window colour otherwise or while disabled. Enter, or losing focus when
 * ConfirmOnLeave is set, confirms the parsed number into Value and raises
 * ValidValueChangeConfirmed, while Escape rewrites the text from Value. Empty text stands for
 * DefaultValue, and with HintDefault a value near the default is shown with HintDefaultText
 * appended, which parsing strips again.
 */
using Dravarix.Base.Addin.UserInterface;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Dravarix.Core.Exceptions;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    public class NumericTextBox : TextBox
    {
        private double _defaultValue;

        [Browsable(false)]
        public double Value { get; private set; }

        [DefaultValue(0d)]
        public double DefaultValue
        {
            get { return this._defaultValue; }
            // Also replaces the confirmed Value but not Text, so call SetValue to show the new
            // value.
            set 
            { 
                this._defaultValue = value;
                this.Value = value;
            }
        }

        [DefaultValue(false)]
        public bool HintDefault { get; set; }

        [Browsable(false)]
        protected Func<double, string> FormatValueFunc { get; set; }

        public event EventHandler ValidValueChangeConfirmed;
        public event EventHandler<ValueEventArgs<double>> ValueChangedButNotConfirmed;

        /// <summary>
        /// Tolerance in the units of Value: a difference of up to 0.005 counts as no change for
        /// colouring, for confirming and for the default hint.
        /// </summary>
        protected double MinimalChange { get; set; } = 0.005;

        [DefaultValue(true)]
        public bool ConfirmOnLeave { get; set; } = true;

        [DefaultValue(true)]
        public bool RequireMinimalChangeForConfirm { get; set; } = true;

        [DefaultValue(" (default)")]
        public string HintDefaultText { get; set; } = " (default)";

        public NumericTextBox()
        {
            if (this.InDesignMode()) return;

            this.KeyUp += this.NumericTextBox_KeyUp;
            this.Leave += this.NumericTextBox_Leave;
        }

        private string FormatValue()
        {
            string text = this.FormatValueFunc == null
                ? this.Value.ToString(NumberFormatInfo.CurrentInfo)
                : this.FormatValueFunc(this.Value);

            // Example: with DefaultValue 2 and Value 2.003, the box shows "2.003 (default)"
            // because 0.003 is within MinimalChange.
            if (this.HintDefault && Math.Abs(this.Value - this.DefaultValue) <= this.MinimalChange)
            {
                text += this.HintDefaultText;
            }

            return text;
        }

        /// <summary>
        /// Uses double.TryParse with the current culture, and derived boxes can override it.
        /// SealedTryParseText has already trimmed the text, handled empty text and removed the hint
        /// suffix before this is called.
        /// </summary>
        protected virtual bool TryParseText(string text, out double value)
        {
            return double.TryParse(text, out value);
        }

        protected bool SealedTryParseText(string text, out double value)
        {
            text = text?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                value = this.DefaultValue;
                return true;
            }

            if (text.EndsWith(this.HintDefaultText))
                text = text.Substring(0, text.Length - this.HintDefaultText.Length);

            if (this.TryParseText(text, out value))
                return true;

            value = this.DefaultValue;
            return false;
        }

        private void ConfirmValue()
        {
            // Text that does not parse leaves both Value and the text as they are, so the salmon
            // colour stays.
            if (this.SealedTryParseText(this.Text, out double newValue) == false) return;

            // Example: with Value 1.0 and text "1.004", nothing is confirmed and no event is
            // raised while RequireMinimalChangeForConfirm is true. With it false, any text that
            // parses is confirmed and raises the event, even when it equals Value.
            if (this.RequireMinimalChangeForConfirm == false || Math.Abs(this.Value - newValue) > this.MinimalChange)
            {
                this.SetValue(newValue);
                this.ValidValueChangeConfirmed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets Value, rewrites the text in display format and clears the colour, without raising
        /// ValidValueChangeConfirmed.
        /// </summary>
        public void SetValue(double value)
        {
            this.Value = value;
            this.Text = this.FormatValue();
            this.SetAppearanceToDefault();
        }

        /// <summary>
        /// Lets a caller show text that differs from Value; the recolouring then marks that text as
        /// pending or invalid against the new Value.
        /// </summary>
        public void RefreshWith(double value, string text)
        {
            this.Value = value;
            this.Text = text;
            this.UpdateAppearance();
        }

        private void UpdateAppearance(bool withChangedNotification = false)
        {
            if (this.SealedTryParseText(this.Text, out double newValue))
            {
                if (Math.Abs(this.Value - newValue) > this.MinimalChange)
                {
                    this.BackColor = this.Enabled ? System.Drawing.Color.PaleGoldenrod : System.Drawing.SystemColors.Window;
                    if (withChangedNotification)
                        this.ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<double>(newValue));
                }
                else
                    this.BackColor = System.Drawing.SystemColors.Window;

            }
            else
            {
                // Unparseable text still reports the last confirmed Value, in event arguments
                // marked valid.
                this.BackColor = this.Enabled ? System.Drawing.Color.LightSalmon : System.Drawing.SystemColors.Window;
                if (withChangedNotification)
                    this.ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<double>(this.Value));
            }
            this.Refresh();
        }

        private void SetAppearanceToDefault()
        {
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Refresh();
        }

        private void NumericTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        this.ConfirmValue();
                        // After confirming, moves focus to the next tab stop, or to the previous
                        // one when Shift is held, wrapping at the ends.
                        (this.FindForm() ?? this.Parent)?.SelectNextControl(this, !e.Shift, true, true, true);
                        break;

                    case Keys.Escape:
                        this.SetValue(this.Value);
                        break;

                    default:
                        this.UpdateAppearance(withChangedNotification: true);
                        break;
                }
            });
        }

        private void NumericTextBox_Leave(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (this.ConfirmOnLeave)
                    this.ConfirmValue();
            });
        }
    }
}
