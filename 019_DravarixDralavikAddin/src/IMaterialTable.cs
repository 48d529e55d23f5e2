using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Catalog
{
    /// <summary>
    /// The material texts of the catalogue by material number.
    /// </summary>
    public interface IMaterialTable
    {
        /// <summary>
        /// The material text of a material number, null when the catalogue has none.
        /// </summary>
        IMaterialText GetMaterial(int number);
    }
}
