/*
 * Represents a norm fixed to the tubular steel box profile type, which creates box profiles tied
 * to itself from section dimensions.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Profiles;

namespace Dravarix.Base.Catalog.Structure.Norms
{
    internal class BoxNorm : Norm
    {
        /// <summary>
        /// Callers supply only region, id and caption, because the profile type is fixed here.
        /// </summary>
        public BoxNorm(Region region, string dravarixId, string caption) : base(NormProfileType.TUBULARSTEEL_BOX, region, dravarixId, caption)
        {
        }

        public BoxProfile Add(string caption, double width, double depth, double thickness, double outerRadius, double innerRadius)
        {
            return new Profiles.BoxProfile(this, caption, width, depth, thickness, outerRadius, innerRadius);
        }
    }
}
