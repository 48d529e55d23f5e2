/*
 * Norm for tee profiles, created with profile type HPC; Add builds a TeeProfile from caption,
 * width, depth, flange and web thickness and radius, with this norm as its owner.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Profiles;

namespace Dravarix.Base.Catalog.Structure.Norms;

/// <summary>
/// Norm holding tee profiles.
/// </summary>
internal class TeeNorm : Norm
{
    public TeeNorm(Region region, string dravarixId, string? caption) :
        base(NormProfileType.HPC, region, dravarixId, caption) { }

    public TeeProfile Add(string caption, double width, double depth, double flangeThickness,
        double webThickness, double radius)
    {
        return new TeeProfile(this, caption, width, depth, flangeThickness, webThickness, radius);
    }
}
