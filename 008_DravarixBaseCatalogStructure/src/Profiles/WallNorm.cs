/*
 * Norm for wall profiles in a region. Add creates a WallProfile, whose base constructor adds it to
 * this norm's Profiles.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Norms;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    public class WallNorm : Norm
    {
        public WallNorm(Region region, string dravarixId, string caption) : base(NormProfileType.Wall, region, dravarixId, caption)
        {
        }

        public WallProfile Add(string caption)
        {
            return new WallProfile(this, caption);
        }
    }
}
