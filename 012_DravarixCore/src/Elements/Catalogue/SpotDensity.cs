/*
 * Wraps an SDENSITY element and exposes its density.
 */
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class SpotDensity : Element, ISpotDensity
    {
        public SpotDensity(DbElement element) : base(element, DbElementTypeInstance.SDENSITY)
        {
        }
        /// <summary>
        /// Read as a double from DENS on each access.
        /// </summary>
        public double Density => DbElement.GetDouble(DbAttributeInstance.DENS);
    }
}
