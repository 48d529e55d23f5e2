/*
 * Wall profile without geometry: its width is ProfileHierarchy.MaximumWidthOrDepth and its depth
 * 20. The outline and transformation lists are empty, and the parameter string is always "0".
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Structure.Norms;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    public class WallProfile : AbstractProfile
    {
        public WallProfile(Norm norm, string caption) : 
            base(norm, caption, ProfileHierarchy.MaximumWidthOrDepth, 20)
        {
            ProfileParts = new List<IProfilePart>();
            Transformations = new List<PointTransformation>();
        }

        public override ICollection<IProfilePart> ProfileParts { get; }
        public override IReadOnlyCollection<PointTransformation> Transformations { get; }
        public override string GetParamString()
        {
            return "0";
        }
    }
}
