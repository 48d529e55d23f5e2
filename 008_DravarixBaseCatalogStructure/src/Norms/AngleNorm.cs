/*
 * Registers angle-iron profiles for one region: Add builds an AngleProfile tied to this norm and
 * passes the optional corner radius, end radius and web thickness straight through.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Profiles;

namespace Dravarix.Base.Catalog.Structure.Norms
{
    internal class AngleNorm : Norm
    {
        public AngleNorm(Region region, string dravarixId, string caption) : base(NormProfileType.AngleIron, region, dravarixId, caption)
        {
        }
        public AngleProfile Add(string caption, double width, double depth, double flangeThickness, double cornerRadius = 0, double endRadius = 0, double? webThickness = null)
        {
            return new AngleProfile(this, caption, width, depth, flangeThickness, cornerRadius, endRadius, webThickness);
        }
    }
}
