/*
 * Defines connector bricks that record how many pieces their palette type holds, along with their
 * type and positioning, and register themselves on creation. The base class leaves Build
 * unassigned. StartConnectorBrick fills it with a StartConnectorBuilder sized by Pieces.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Arrangement.Steelwork.Palettes;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using System;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public class ConnectorBrick : SteelBrick, IBuildableSteelBrick
	{
		public int Pieces { get; }
		public BrickType BrickType { get; }
		public Positioning Positioning { get; }
		public SubPositioning SubPositioning { get; }

		public Func<ISteelBrickBuildContext, IFittingLike> Build { get; set; }

		public ConnectorBrick(IBaseData data, IIdentifier identifier, IPaletteType paletteType, BrickType brickType, Positioning positioning, SubPositioning subPositioning) :
			base(data, identifier)
		{
			// Pieces is copied once here as an int, so a later change to the palette type does not
			// reach the brick.
			Pieces = paletteType.Pieces;
			BrickType = brickType;
			Positioning = positioning;
			SubPositioning = subPositioning;

			IdentificationRegistry.Register(data.GetCachedCatSpec(), IdentifierOrNull, this);
		}
	}

	public class StartConnectorBrick : ConnectorBrick
	{
		public StartConnectorBrick(IBaseData data, IIdentifier identifier, IStartPaletteType paletteType, BrickType brickType, Positioning positioning, SubPositioning subPositioning) :
			base(data, identifier, paletteType, brickType, positioning, subPositioning)
		{
			// Reads Pieces set by the base constructor, which has already run by the time this
			// lambda is created.
			Build = context => new Builder.StartConnectorBuilder(Pieces).Build(context, this);
		}
	}
}
