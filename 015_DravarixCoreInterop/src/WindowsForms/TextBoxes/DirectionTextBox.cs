/*
 * Text box holding an optional direction, committed only on Return or when focus leaves. Empty
 * text or the "unset" placeholder parses as null. A value that parses and differs from the stored
 * one is stored, rewritten as PML text, and announced through ValidValueChangeConfirmed. Text that
 * fails to parse stays in the box and leaves the value unchanged; Escape restores the text from
 * the stored value.
 */
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Geometry;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravarix.Core.Interop.WindowsForms.TextBoxes
{
    public class DirectionTextBox : TextBox
    {
        public event EventHandler ValidValueChangeConfirmed;

        [Browsable(false)]
        public IDirection ValueOrNull { get; private set; }

        private string DefaultString { get; } = "unset";

        public DirectionTextBox()
        {
            if (this.InDesignMode())
                return;

            KeyUp += DirectionTextBox_KeyUp;
            Leave += DirectionTextBox_Leave;
        }

        private bool TryParseText(string text, out IDirection value)
        {
            // Trimming comes first, so "  unset " also means null.
            text = text.Trim();
            if (string.IsNullOrEmpty(text) || text == DefaultString)
            {
                value = null;
                return true;
            }
            return AvevaDirectionExtensions.TryCreate(text, out value);
        }

        /// <summary>
        /// Two nulls count as unchanged and one null counts as a change. Otherwise any nonzero
        /// angle is a change, so retyping the same direction gives angle 0 and raises no event.
        /// </summary>
        private bool HasChanged(IDirection newValue, IDirection oldValue)
        {
            if (newValue == null & oldValue == null)
                return false;
            if (newValue == null | oldValue == null)
                return true;

            return Math.Abs(newValue.Angle(oldValue)) > 0;
        }

        private void UpdateValue()
        {
            if (TryParseText(Text, out IDirection value))
            {
                if (HasChanged(value,ValueOrNull))
                {
                    SetValue(value);
                    ValidValueChangeConfirmed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Public and raises no event, so a value set from code does not fire
        /// ValidValueChangeConfirmed. Example: SetValue(null) shows "unset".
        /// </summary>
        public void SetValue(IDirection value)
        {
            ValueOrNull = value;
            Text = ValueOrNull?.ToPmlFormat() ?? DefaultString;
            Refresh(); //  refresh immediately to keep consistent between controls
        }

        private void DirectionTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (e.KeyCode == Keys.Return)
                    UpdateValue();
                else if (e.KeyCode == Keys.Escape)
                    // restore
                    SetValue(ValueOrNull);
            });
        }

        private void DirectionTextBox_Leave(object sender, EventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                UpdateValue();
            });
        }
    }
}
