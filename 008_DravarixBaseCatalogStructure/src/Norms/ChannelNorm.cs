/*
 * Channel norm that tags itself with the channel profile type and builds channel profiles, each
 * owned by this norm, from their section dimensions.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Structure.Profiles;

namespace Dravarix.Base.Catalog.Structure.Norms
{
    internal class ChannelNorm : Norm
    {
        public ChannelNorm(Region region, string dravarixId, string caption) : base(NormProfileType.Channel, region, dravarixId, caption) 
        {

        }
        /// <summary>
        /// endRadius defaults to 0.0 when callers omit it.
        /// </summary>
        public ChannelProfile Add(string caption, double width, double depth, double flangeThickness, double webThickness, double radius , double endRadius = 0.0) 
        {
            return new ChannelProfile(this, caption, width, depth, flangeThickness, webThickness, radius, endRadius);
        }
    }
}
