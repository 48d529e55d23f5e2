/*
 * Base class for regular steel bricks. Every constructor ends by demanding
 * SteelConnectionProperties.Regular, either directly or by chaining, so each derived brick carries
 * that demand alongside its own. Two constructors build identity from a family plus a
 * positioning-based id extension; the third takes a ready identifier.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Steelwork.Regular
{
    public class RegularSteelBrick : CentralBuildableSteelBrick
    {
        #region Construction
        /// <summary>
        /// Fixes the brick type to Lonely and derives the id extension from the positioning, then
        /// chains to the next constructor, so the Regular demand is added once.
        /// </summary>
        public RegularSteelBrick(IBaseData data, IFamily family, Positioning positioning, string caption = null) 
            : this(data, family, BrickType.Lonely, positioning, idExtension: PositioningExtensions.ToExtension(positioning), caption: caption)
        {
        }
        /// <summary>
        /// The caption is handed to the base class as its description.
        /// </summary>
        public RegularSteelBrick(IBaseData data, IFamily family, BrickType brickType, Positioning positioning, string idExtension = "", string caption = null, Func<Image> getPic = null) 
            : base(data, family, brickType, positioning, idExtension: idExtension, description: caption)
        {
            Demand(SteelConnectionProperties.Regular);
        }
        /// <summary>
        /// Uses an existing identifier instead of a family, so no id extension or caption is built
        /// here.
        /// </summary>
        public RegularSteelBrick(IBaseData data, IIdentifier identifier, BrickType brickType, Positioning positioning )
            : base(data, identifier, brickType, positioning)
        {
            Demand(SteelConnectionProperties.Regular);
        }
        #endregion Construction
    }

}
