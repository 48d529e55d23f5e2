using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// <see cref="DravarixSetting{T}">DravarixSetting</see>&lt;<see cref="IAddinElement"/>&gt;.
    /// </summary>
    public sealed class ElementDravarixSetting : DravarixSetting<IAddinElement>
    {
        /// <summary>
        /// Initializes a new instance setting the default value.
        /// </summary>
        /// <param name="id"> Will be used as a name for the value in the registry and should be unique
        /// within the containment hierarchy of the owner. </param>
        /// <param name="container"> Will own this setting and the newly released value of the setting. </param>
        /// <param name="defaultValue"> This value will be returned on a request for the default value. </param>
        public ElementDravarixSetting(string id, IDravarixSettingContainer container, IAddinElement defaultValue)
            : base(id, container, defaultValue)
        { }

        /// <summary>
        /// Custom ValueStringTo method. If the element is not usable, null ist returned for the valueString.
        /// </summary>
        /// <param name="valueString"> The single-line string representation of the element. </param>
        /// <returns> Whether the element is usable and not equal to the default value. </returns>
        public override bool TryGetNonDefaultValueString(out string valueString)
        {
            if (!AddinElement.IsUsable(this.Value))
            {
                valueString = null;
                return this.DefaultValue != null;
            }
            valueString = this.Value.ElementIdentifier.Id;
            return !this.Value.Equals(this.DefaultValue);
        }

        /// <inheritdoc />
        protected override bool TryParse(string valueString, out IAddinElement value)
        {
            value = CatalogConfiguration.GetElementOrNull(valueString);
            return value != null;
        }
    }
}
