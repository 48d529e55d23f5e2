using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.UserInterface.TextBoxes
{
	/// <summary>
	/// A text box for a stored, numerical value shown with the specified format.
	/// </summary>
	/// <remarks>
	/// Value changes, i.e. notifications about values different from the current one,
	/// are generated when a valid value gets confirmed (e.g. by pressing Enter) or after each key stroke.
	/// </remarks>
	public class NumericTextBox : TextBox
	{
		protected double MinimalChange { get; set; } = 0.005;

		[DefaultValue(true)]
		public bool ConfirmOnLeave { get; set; } = true;

		[DefaultValue(true)]
		public bool RequireMinimalChangeForConfirm { get; set; } = true;

		/// <summary>
		/// Indicates that the default may not be explicitly entered but is only suggested by the hint text.
		/// Such a hint shall not be contained in value setting or change texts.
		/// </summary>
		[DefaultValue(false)]
		public bool HintDefault { get; set; }
		[DefaultValue(" (default)")]
		public string HintDefaultText { get; set; } = " (default)";

		/// <summary>
		/// Method to convert a value to a String presentation.
		/// Should not take into account <see cref="HintDefault"/>, <see cref="HintDefaultText"/> or <see cref="DefaultValue"/>.
		/// </summary>
		[Browsable(false)]
		protected Func<double, string>? FormatValueFunc { get; set; }
		private double _defaultValue;

		public NumericTextBox()
		{
			if (this.InDesignMode())
			{
				return;
			}
			KeyUp += numericTextBox_KeyUp;
			Leave += numericTextBox_Leave;
		}

		[DefaultValue(0.0)]
		public double DefaultValue
		{
			get => _defaultValue;
			set
			{
				_defaultValue = value;
				Value = value;
			}
		}

		[Browsable(false)]
		public double Value { get; private set; }

		/// <summary>
		/// The <see cref="Value"/> and <see cref="DefaultValue"/> if <see cref="HintDefault"/> is used.
		/// </summary>
		private string FormatValue()
		{
			var text = FormatValueFunc == null ? Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : FormatValueFunc(Value);
			if (HintDefault && Math.Abs(Value - DefaultValue) <= MinimalChange)
			{
				text += HintDefaultText;
			}

			return text;
		}

		/// <summary>
		/// To be overridden by derived classes.
		/// Only parsing should be done. Do not modify the textbox or write log messages.
		/// </summary>
		protected virtual bool TryParseText(string text, out double value)
		{
			return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out value)
			       || double.TryParse(text, out value);
		}

		/// <summary>
		/// The optional <see cref="HintDefaultText"/> is stripped before passing the text to <see cref="TryParseText"/>.
		/// Empty text is parsed to <see cref="DefaultValue"/> value and still returns true as it represents this valid value.
		/// </summary>
		protected bool SealedTryParseText(string? text, out double value)
		{
			text = text?.Trim();
			if (string.IsNullOrEmpty(text))
			{
				value = DefaultValue;
				return true;
			}

			if (text.EndsWith(HintDefaultText))
			{
				text = text.Substring(0, text.Length - HintDefaultText.Length);
			}

			if (TryParseText(text, out value))
			{
				return true;
			}

			value = DefaultValue;
			return false;
		}

		/// <summary>
		/// Must be called whenever the value has to be confirmed, e.g. on enter or leave.
		/// </summary>
		private void ConfirmValue()
		{
			if (SealedTryParseText(Text, out var newValue)
			    && (!RequireMinimalChangeForConfirm || Math.Abs(Value - newValue) > MinimalChange))
			{
				SetValue(newValue);
				ValidValueChangeConfirmed?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Sets the stored value, updates the displayed Text and sets the background color.
		/// </summary>
		public void SetValue(double value)
		{
			Value = value;
			Text = FormatValue();
			SetAppearanceToDefault();
		}

		/// <summary>
		/// Sets the stored value and the displayed Text without formatting.
		/// Updates the background-color.
		/// </summary>
		public void RefreshWith(double value, string text)
		{
			Value = value;
			Text = text;
			UpdateAppearance();
		}

		private void UpdateAppearance(bool withChangedNotification = false)
		{
			if (SealedTryParseText(Text, out var newValue))
			{
				if (Math.Abs(Value - newValue) > MinimalChange)
				{
					BackColor = Enabled ? Color.PaleGoldenrod : SystemColors.Window;
					if (withChangedNotification)
					{
						ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<double>(newValue));
					}
				}
				else
				{
					BackColor = SystemColors.Window;
				}
			}
			else
			{
				BackColor = Enabled ? Color.LightSalmon : SystemColors.Window;
				if (withChangedNotification)
				{
					ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<double>(Value));
				}
			}
			Refresh();
		}

		private void SetAppearanceToDefault()
		{
			BackColor = SystemColors.Window;
			Refresh();
		}

		private void numericTextBox_KeyUp(object sender, KeyEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					ConfirmValue();
					(FindForm() ?? Parent)?.SelectNextControl(this, !e.Shift, true, true, true);
					break;
				case Keys.Escape:
					SetValue(Value);
					break;
				default:
					UpdateAppearance(true);
					break;
			}
		}, "Unhandled Exception");

		private void numericTextBox_Leave(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
		{
			if (ConfirmOnLeave)
			{
				ConfirmValue();
			}
		}, "Unhandled Exception");

		public event EventHandler? ValidValueChangeConfirmed;
		public event EventHandler<ValueEventArgs<double>>? ValueChangedButNotConfirmed;
	}
}
