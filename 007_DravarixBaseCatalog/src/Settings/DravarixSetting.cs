using System;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// Setting that can only contain a single type, while inheriting from DravarixSettingContainer so it can contain children.
    /// </summary>
    /// <typeparam name="T"> The type of the setting. </typeparam>
    [System.Diagnostics.DebuggerDisplay("Setting {Id}={Value}")]
    public abstract class DravarixSetting<T> : DravarixSettingContainer, IDravarixSetting<T>
    {
        private T _value;
        public T DefaultValue { get; }

        /// <summary>
        /// The setting's current in memory value or the value after loading the program.
        /// </summary>
        public T Value
        {
            get => _value;
            set
            {
                if (value == null ? _value == null : value.Equals(_value))
                    return;
                _value = value;
                SettingRegistry.WriteNow(this);
            }
        }

        /// <summary>
        /// Defines the value string of the saved content of the setting.
        /// </summary>
        /// <returns> Default conversion to the value string using
        /// ToString methods provided by the class T and its inherited classes. </returns>
        protected virtual string ValueToString() => Value?.ToString();

        /// <summary>
        /// Initializes a new instance and sets the current and the default value to the given value.
        /// </summary>
        /// <param name="id"> Will be used as a name for the value in the registry and should be unique
        /// within the containment hierarchy of the owner. </param>
        /// <param name="container"> Will own this setting and the newly released value of the setting. </param>
        /// <param name="defaultValue"> Both the value used as the default and the
        /// value the setting starts with. </param>
        internal DravarixSetting(string id, IDravarixSettingContainer container, T defaultValue)
            : this(id, container, defaultValue, defaultValue)
        { }

        /// <summary>
        /// Initializes a new instance and sets the current and the default value to the given value.
        /// </summary>
        /// <param name="id"> Will be used as a name for the value in the registry and should be unique
        /// within the containment hierarchy of the owner. </param>
        /// <param name="container"> Will own this setting and the newly released value of the setting. </param>
        /// <param name="value"> current value of the setting. </param>
        /// <param name="defaultValue"> The value used as the default. </param>
        internal DravarixSetting(string id, IDravarixSettingContainer container, T value, T defaultValue)
            : base(id, container)
        {
            this.Value = value;
            this.DefaultValue = defaultValue;
        }

        /// <summary>
        /// Checks whether the current value is identical to the default value.
        /// </summary>
        /// <returns> Whether the current value is identical to the default value. </returns>
        public bool IsDefault()
        {
            if (this.Value != null)
                return this.Value.Equals(this.DefaultValue);
            else
                return this.DefaultValue == null;
        }

        /// <summary>
        /// Changes the settings value to its default.
        /// </summary>
        public void ResetToDefault() { this.Value = this.DefaultValue; }

        /// <summary>
        /// Tries to read the value into a valid string.
        /// </summary>
        /// <param name="valueString"> The current value in string representation. </param>
        /// <returns> Whether the setting is different from the default value. </returns>
        public virtual bool TryGetNonDefaultValueString(out string valueString)
        {
            valueString = this.ValueToString();
            return !this.IsDefault();
        }

        /// <summary>
        /// Sets the value if the TryParse method using the given argument succeeds; otherwise the value stays.
        /// The string is case-sensitive with some cross comparison "null".
        /// If "null" is parsed as a value, nothing but the "Null" value is returned.
        /// </summary>
        /// <param name="valueString"> The value to be changed to. </param>
        /// <returns> Whether TryParse succeeded. Only whether the value is changed depends of
        /// TryParse success. </returns>
        public virtual bool TrySetValue(string valueString)
        {
            if (valueString == null || valueString == "null")
            {
                this.Value = default(T);
                return true;
            }
            else
            {
                var successfulParse = this.TryParse(valueString, out var valueTemp);
                if (successfulParse)
                    this.Value = valueTemp;
                return successfulParse;
            }
        }

        /// <summary>
        /// Should be overwritten by inheriting classes when TrySetValue is not enough.
        /// </summary>
        /// <param name="valueString"> The value to be changed to. </param>
        /// <param name="value"> The new value. </param>
        /// <returns> Whether TryParse succeeded. Only whether the value is changed depends of
        /// TryParse success. </returns>
        protected abstract bool TryParse(string valueString, out T value);
    }
}
