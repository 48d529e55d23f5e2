using System.Globalization;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// <see cref="DravarixSetting{T}">DravarixSetting</see>&lt;bool&gt;.
    /// </summary>
    public sealed class BooleanDravarixSetting : DravarixSetting<bool>
    {
        /// <summary>
        /// Initializes a new instance setting an initial and a default value.
        /// </summary>
        /// <param name="id"> Will be used as a name for the value in the registry and should be unique
        /// within the containment hierarchy of the owner. </param>
        /// <param name="container"> Will own this setting and the newly released value of the setting. </param>
        /// <param name="value"> Initial value. </param>
        /// <param name="defaultValue"> Default value. </param>
        public BooleanDravarixSetting(string id, IDravarixSettingContainer container, bool value, bool? defaultValue = null)
            : base(id, container, value, defaultValue ?? value)
        { }
        /// <inheritdoc />
        protected override bool TryParse(string valueString, out bool value)
        {
            return bool.TryParse(valueString, out value);
        }

        /// <summary>
        /// Custom value to string method with Value converted to plain English string ("True" or "False").
        /// </summary>
        protected override string ValueToString() => this.Value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Unwraps the setting to its value.
        /// </summary>
        public static implicit operator bool(BooleanDravarixSetting s) { return s.Value; }
    }
}
