/*
 * Typed settings that sit as leaves in the container tree, each holding a current value and a
 * fixed default. Every real change to Value is pushed to the instant writers via
 * SettingRegistry.WriteNow, unless it is run inside WithoutInstantWriting. Text round-trips
 * through TrySetValue, which parses it, and TryGetNonDefaultValueString, which formats it. The
 * subclasses supply parsing and formatting for bool, CheckState, int, double, string and element
 * values.
 */
using System;
using System.Diagnostics;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Addin.Settings
{
	[DebuggerDisplay("Setting {Id}={Value}")]
	public abstract class DravarixSetting<T> : DravarixSettingContainer, IDravarixSetting<T>
	{
		/// <summary>
		/// Value of the Setting.
		/// <remarks>
		/// Any changes to the value for this base class and all its descendents should be implemented in the setter of <see cref="Value"/>.
		/// Misusing the field will not write automatically.
		/// </remarks>
		/// </summary>
		private T _value;

		/// <summary>
		/// Starts with the current value equal to the default.
		/// </summary>
		internal DravarixSetting(string id, IDravarixSettingContainer container, T defaultValue)
			: this(id, container, defaultValue, defaultValue)
		{
		}

		/// <summary>
		/// The base constructor runs first, so the setting is already attached to its container or
		/// registry. Value is assigned before DefaultValue, so any write triggered here happens
		/// while DefaultValue is still default(T).
		/// </summary>
		internal DravarixSetting(string id, IDravarixSettingContainer container, T value, T defaultValue)
			: base(id, container)
		{
			Value = value;
			DefaultValue = defaultValue;
		}

		public T DefaultValue { get; }

		public T Value
		{
			get => _value;
			set
			{
				// This is a null-safe equality check, so assigning the same value, for example 3
				// over 3, neither stores nor writes. Because _value starts as default(T), a
				// constructor value equal to default(T) causes no write.
				if (value is null ? _value is null : value.Equals(_value))
				{
					return;
				}
				
				_value = value;
				// Writing happens in the setter, so ResetToDefault and TrySetValue also write on
				// change.
				SettingRegistry.WriteNow(this);
			}
		}

		/// <summary>
		/// Implementations report failure through the return value; TrySetValue then leaves Value
		/// untouched.
		/// </summary>
		protected abstract bool TryParse(string valueString, out T value);

		/// <summary>
		/// Returns null when Value is null.
		/// </summary>
		protected virtual string? ValueToString() => Value?.ToString();

		/// <summary>
		/// Uses Equals, so a double must match its default exactly; 0.1 + 0.2 is not equal to a
		/// default of 0.3.
		/// </summary>
		public bool IsDefault() => Value is not null ? Value.Equals(DefaultValue) : DefaultValue is null;

		public void ResetToDefault() => Value = DefaultValue;

		/// <summary>
		/// valueString is always filled, even for a default value; the result only says whether the
		/// string needs storing.
		/// </summary>
		public virtual bool TryGetNonDefaultValueString(out string? valueString)
		{
			valueString = ValueToString();
			return !IsDefault();
		}

		public virtual bool TrySetValue(string? valueString)
		{
			// Both a null string and the literal text "null" reset the value to default(T): 0,
			// false, Unchecked, or a null reference.
			if (valueString is null or "null")
			{
				Value = default!;
				return true;
			}

			var success = TryParse(valueString, out var value);
			if (success)
			{
				Value = value;
			}
			return success;
		}
	}

	public sealed class BooleanDravarixSetting : DravarixSetting<bool>
	{
		/// <summary>
		/// When defaultValue is omitted, the initial value also becomes the default.
		/// </summary>
		public BooleanDravarixSetting(string id, IDravarixSettingContainer container, bool value, bool? defaultValue = null)
			: base(id, container, value, defaultValue ?? value)
		{
		}

		public static implicit operator bool(BooleanDravarixSetting s) => s.Value;
		protected override bool TryParse(string valueString, out bool value) => bool.TryParse(valueString, out value);
		/// <summary>
		/// Produces "True" or "False", which bool.TryParse reads back without regard to case.
		/// </summary>
		protected override string? ValueToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed class TriStateDravarixSetting : DravarixSetting<System.Windows.Forms.CheckState>
	{
		public TriStateDravarixSetting(string id, IDravarixSettingContainer container, System.Windows.Forms.CheckState value, System.Windows.Forms.CheckState? defaultValue = null)
			: base(id, container, value, defaultValue ?? value)
		{
		}

		public static implicit operator System.Windows.Forms.CheckState(TriStateDravarixSetting s) => s.Value;

		protected override bool TryParse(string valueString, out System.Windows.Forms.CheckState value)
		{
			// The match is case-sensitive, so "Checked" fails and Value stays unchanged.
			switch (valueString)
			{
				case "checked":
					value = System.Windows.Forms.CheckState.Checked;
					return true;
				case "indeterminate":
					value = System.Windows.Forms.CheckState.Indeterminate;
					return true;
				case "unchecked":
					value = System.Windows.Forms.CheckState.Unchecked;
					return true;
				default:
					value = System.Windows.Forms.CheckState.Indeterminate;
					return false;
			}
		}

		protected override string? ValueToString()
		{
			switch (Value)
			{
				case System.Windows.Forms.CheckState.Checked:
					return "checked";
				case System.Windows.Forms.CheckState.Indeterminate:
					return "indeterminate";
				case System.Windows.Forms.CheckState.Unchecked:
					return "unchecked";
				default:
					// This is reached only by a CheckState value cast from an integer outside the
					// three members.
					throw new ArgumentOutOfRangeException();
			}
		}
	}

	public sealed class IntegerDravarixSetting : DravarixSetting<int>
	{
		public IntegerDravarixSetting(string id, IDravarixSettingContainer container, int value, int? defaultValue = null)
			: base(id, container, value, defaultValue ?? value)
		{
		}

		public static implicit operator int(IntegerDravarixSetting s) => s.Value;
		/// <summary>
		/// Accepts a leading sign and surrounding whitespace under the invariant culture, for
		/// example " -12 " becomes -12.
		/// </summary>
		protected override bool TryParse(string valueString, out int value) => int.TryParse(valueString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value);
		protected override string? ValueToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed class DoubleDravarixSetting : DravarixSetting<double>
	{
		public DoubleDravarixSetting(string id, IDravarixSettingContainer container, double value, double? defaultValue = null)
			: base(id, container, value, defaultValue ?? value)
		{
		}

		public static implicit operator double(DoubleDravarixSetting s) => s.Value;
		/// <summary>
		/// NumberStyles.Any with the invariant culture allows thousands separators, so "1,000.5"
		/// parses as 1000.5.
		/// </summary>
		protected override bool TryParse(string valueString, out double value) => double.TryParse(valueString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value);
		protected override string? ValueToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed class StringDravarixSetting : DravarixSetting<string>
	{
		/// <summary>
		/// A null value is allowed despite the string type; the null-forgiving operators only
		/// silence the compiler.
		/// </summary>
		public StringDravarixSetting(string id, IDravarixSettingContainer container, string? value, string? defaultValue = null)
			: base(id, container, value!, (defaultValue ?? value)!)
		{
		}

		/// <summary>
		/// Converting a null setting gives null instead of throwing.
		/// </summary>
		public static implicit operator string?(StringDravarixSetting s) => s?.Value;
		protected override bool TryParse(string valueString, out string value)
		{
			// Any text is accepted as is; "null" never gets here because TrySetValue handles it
			// first.
			value = valueString;
			return true;
		}
	}

	public sealed class ElementDravarixSetting : DravarixSetting<IAddinElement?>
	{
		/// <summary>
		/// The initial value is the default.
		/// </summary>
		public ElementDravarixSetting(string id, IDravarixSettingContainer container, IAddinElement? defaultValue)
			: base(id, container, defaultValue)
		{
		}

		public override bool TryGetNonDefaultValueString(out string? valueString)
		{
			// When Value passes IsUsable, its Name is the stored string. Otherwise no string is
			// produced, and the setting counts as non-default only when a default element exists.
			if (Value.IsUsable())
			{
				valueString = Value!.Name;
				return !Value.Equals(DefaultValue);
			}
			valueString = null;
			return DefaultValue != null;
		}

		protected override bool TryParse(string valueString, out IAddinElement? value)
		{
			// Parsing looks the element up by name; an unknown name yields false, so Value keeps
			// its previous element.
			value = ElementProvider.GetOrNullWithWarning(valueString);
			return value != null;
		}
	}
}
