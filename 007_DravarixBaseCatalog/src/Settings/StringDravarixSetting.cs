namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// <see cref="DravarixSetting{T}">DravarixSetting</see>&lt;string&gt;.
    /// </summary>
    public sealed class StringDravarixSetting : DravarixSetting<string>
    {
        /// <summary>
        /// Initializes a new instance setting an initial and a default value.
        /// </summary>
        /// <param name="id"> Will be used as a name for the value in the registry and should be unique
        /// within the containment hierarchy of the owner. </param>
        /// <param name="container"> Will own this setting and the newly released value of the setting. </param>
        /// <param name="value"> Initial value. </param>
        /// <param name="defaultValue"> Default value. </param>
        public StringDravarixSetting(string id, IDravarixSettingContainer container, string value, string defaultValue = null)
            : base(id, container, value, defaultValue ?? value)
        { }

        /// <inheritdoc />
        protected override bool TryParse(string valueString, out string value)
        {
            value = valueString;
            return true;
        }

        /// <summary>
        /// Extension of the conversion operators of other pure value settings. In contrast to them,
        /// this operator returns null if the setting is null.
        /// </summary>
        public static implicit operator string(StringDravarixSetting s) { return s?.Value; }
    }
}
