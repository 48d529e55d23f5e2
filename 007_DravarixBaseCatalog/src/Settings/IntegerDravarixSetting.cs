using System.Globalization;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// <see cref="DravarixSetting{T}">DravarixSetting</see>&lt;int&gt;.
    /// </summary>
    public sealed class IntegerDravarixSetting : DravarixSetting<int>
    {
        /// <summary>
        /// Initializes a new instance setting an initial and a default value.
        /// </summary>
        /// <param name="id"> Will be used as a name for the value in the registry and should be unique
        /// within the containment hierarchy of the owner. </param>
        /// <param name="container"> Will own this setting and the newly released value of the setting. </param>
        /// <param name="value"> Initial value. </param>
        /// <param name="defaultValue"> Default value. </param>
        public IntegerDravarixSetting(string id, IDravarixSettingContainer container, int value, int? defaultValue = null)
            : base(id, container, value, defaultValue ?? value)
        { }

        /// <inheritdoc />
        protected override bool TryParse(string valueString, out int value)
        {
            return int.TryParse(valueString, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Custom value to string method with Value converted to String with the invariant culture.
        /// </summary>
        protected override string ValueToString() => this.Value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Unwraps the setting to its value.
        /// </summary>
        public static implicit operator int(IntegerDravarixSetting s) { return s.Value; }
    }
}
