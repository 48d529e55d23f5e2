/*
 * Gives the general steel adapter a distinct derived type, overriding and adding nothing.
 */
namespace Dravarix.Base.Catalog.Steelwork
{
    using Dravarix.Base.Catalog.Identification;
    using Dravarix.Base.Catalog.Infrastructure;

    /// <summary>
    /// This class represents a sub-type of <see cref="AdapterSteelBrick"/>.
    /// </summary>
    public class SubAdapterSteelBrick : AdapterSteelBrick
    {
        /// <summary>
        /// Passes all three arguments unchanged to the base constructor, which does all the setup.
        /// </summary>
        public SubAdapterSteelBrick(IBaseData data, IFamily family, Positioning positioning) : base(data, family, positioning)
        {
        }
    }
}
