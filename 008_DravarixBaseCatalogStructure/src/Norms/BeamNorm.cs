/*
 * Defines a beam norm whose Add method builds beam profiles linked to that norm from their section
 * dimensions.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Profiles;

namespace Dravarix.Base.Catalog.Structure.Norms
{
    internal class BeamNorm : Norm
    {
        /// <summary>
        /// The profile type is always BeamCalwallType, so callers give only the region, id and
        /// caption.
        /// </summary>
        public BeamNorm(Region region, string dravarixId, string caption) : base(NormProfileType.BeamCalwallType, region, dravarixId, caption) { }

        public BeamProfile Add(string caption, double width, double depth, double flangeThickness, double webThickness, double radius)
        {
            return new BeamProfile(this, caption, width, depth, flangeThickness, webThickness, radius);
        }
    }
}
