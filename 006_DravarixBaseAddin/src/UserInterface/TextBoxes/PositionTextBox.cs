using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin.UserInterface.TextBoxes
{
	/// <summary>
	/// A text box for a stored <see cref="IPosition"/> value shown with the default format, defaulting to null.
	/// </summary>
	/// <remarks>
	/// Value changes, i.e. notifications about values different from the current one,
	/// are generated when a valid value gets confirmed (e.g. by pressing Enter) or after each key stroke.
	/// </remarks>
	public class PositionTextBox : TextBox
	{
		[Browsable(false)]
		public IPosition? ValueOrNull { get; private set; }
		private double MinimalChangeSquared { get; } = 0.005;
		/// <summary>
		/// Text that is displayed for ValueOrNull==null
		/// </summary>
		private string DefaultString { get; } = "unset";

		[DefaultValue(true)]
		public bool ConfirmOnLeave { get; set; } = true;

		public PositionTextBox()
		{
			if (this.InDesignMode())
			{
				return;
			}
			KeyUp += positionTextBox_KeyUp;
			Leave += positionTextBox_Leave;
		}

		private bool TryParseText(string text, out IPosition? value)
		{
			text = text.Trim();
			if (string.IsNullOrEmpty(text) || text == DefaultString)
			{
				value = null;
				return true;
			}
			return AddinConfiguration.PositionConverter.TryParse(text, out value);
		}

		private bool HasChanged(IPosition? newValue, IPosition? oldValue)
		{
			if (newValue == null && oldValue == null) { return false; }
			if (newValue == null || oldValue == null) { return true; }
			return Math.Abs(newValue.DistanceSquared(oldValue))>MinimalChangeSquared;
		}

		/// <summary>
		/// Must be called whenever the value has to be confirmed, e.g. on enter or leave.
		/// </summary>
		private void ConfirmValue()
		{
			if (TryParseText(Text, out var newValue)
				&& HasChanged(newValue, ValueOrNull))
			{
				SetValue(newValue);
				ValidValueChangeConfirmed?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Sets the stored value, updates the displayed Text and sets the background color.
		/// </summary>
		public void SetValue(IPosition? value)
		{
			ValueOrNull = value;
			Text = ValueOrNull?.FormatAsAddinPosition() ?? DefaultString;
			UpdateAppearance();
		}

		/// <summary>
		/// Sets the stored value and the displayed Text without formatting.
		/// Updates the background-color.
		/// </summary>
		public void RefreshWith(IPosition? value, string text)
		{
			ValueOrNull = value;
			Text = text;
			UpdateAppearance();
		}

		private void UpdateAppearance(bool withChangedNotification = false)
		{
			if (TryParseText(Text, out var newValue))
			{
				if (HasChanged(newValue, ValueOrNull))
				{
					BackColor = Enabled ? Color.PaleGoldenrod : SystemColors.Window;
					if (withChangedNotification)
					{
						ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<IPosition?>(newValue));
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
					ValueChangedButNotConfirmed?.Invoke(this, new ValueEventArgs<IPosition?>());
				}
			}

			Refresh();
		}

		private void positionTextBox_KeyUp(object sender, KeyEventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					ConfirmValue();
					var _ = SelectNextControl((Control) sender, !e.Shift, true, true, true);
					break;
				case Keys.Escape:
					SetValue(ValueOrNull);
					break;
				default:
					UpdateAppearance(true);
					break;
			}
		}, "Unhandled Exception");

		private void positionTextBox_Leave(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreException(() =>
		{
			if (ConfirmOnLeave)
			{
				ConfirmValue();
			}
		}, "Unhandled Exception");

		public event EventHandler? ValidValueChangeConfirmed;
		public event EventHandler<ValueEventArgs<IPosition?>>? ValueChangedButNotConfirmed;
	}

	public class ValueEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Creates ValueEventArgs for an invalid value.
		/// </summary>
		internal ValueEventArgs()
		{
			IsValid = false;
		}

		/// <summary>
		/// Creates ValueEventArgs for a valid value.
		/// </summary>
		internal ValueEventArgs(T value)
		{
			IsValid = true;
			Value = value;
		}

		public bool IsValid { get; }
		public T Value { get; }
	}
}
