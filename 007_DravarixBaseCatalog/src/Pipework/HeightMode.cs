using System;

namespace Dravarix.Base.Catalog.Pipework
{
    /// <summary>
    /// Defines the mode of height, which means, if the height shows the distance of the clamp center to the composition center,
    /// or the distance of the lower face of the clamp to the top face of the basic profile.
    /// </summary>
    [Flags]
    public enum HeightMode
    {
        /// <summary>
        /// Distance of the bottom of clamp to the top of the basic profile.
        /// (Also known as: y-position of the center of cytinder).
        /// </summary>
        PipeClearance = 0x00000001,

        /// <summary>
        /// Distance of the geometrical center to the top of the basic profile.
        /// </summary>
        CenterDistance = 0x00000002,
    }
}
