/*
 * Specializes the central steel brick so that every instance demands the regular steel connection
 * property, whether it gets a new identity from family and id extension or an existing identifier.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    public class RegularSteelBrick : CentralSteelBrick
    {
        /// <summary>
        /// Shortcut for a shell brick on the side sub-position, with the default extension and
        /// caption.
        /// </summary>
        public RegularSteelBrick(IBaseData data, IFamily family, Positioning positioning)
            : this(data, family, BrickType.Shell, positioning, SubPositioning.Side)
        {
        }

        public RegularSteelBrick(IBaseData data, IFamily family, BrickType brickType, Positioning positioning,
            SubPositioning subPositioning = SubPositioning.Side, string idExtension = "", string caption = null,
            Func<Image> getPic = null) : base(data, family, brickType, positioning, subPositioning, idExtension,
            caption, null)
        {
            // Placing the demand in both constructors means every derived brick, including
            // AngleBrick and ConsoleBrick, carries this requirement.
            Demand(SteelConnectionProperties.Regular);
        }

        public RegularSteelBrick(IBaseData data, IIdentifier identifier, BrickType brickType, Positioning positioning,
            SubPositioning subPositioning = SubPositioning.Side)
            : base(data, identifier, brickType, positioning, subPositioning)
        {
            Demand(SteelConnectionProperties.Regular);
        }
    }
}
