/*
 * Defines a lonely, flexibly sub-positioned brick that registers itself on creation and builds
 * through EndConnectorMainBuilder with an argument of 1. AdapterPalette creates four of these, one
 * for each of its positionings.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Builder;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Utils;
using System;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public class FlexibleAdapterSteelBrick : SteelBrick, IBuildableSteelBrick
	{
		public BrickType BrickType { get; }
		public Positioning Positioning { get; }
		public SubPositioning SubPositioning => SubPositioning.Flexible;
		public Func<ISteelBrickBuildContext, IFittingLike> Build { get; set; }

		/// <summary>
		/// Builds the identifier from the data, the family and the positioning's extension, so the
		/// palette's bricks differ wherever their extensions differ.
		/// </summary>
		public FlexibleAdapterSteelBrick(IBaseData data, IFamily family, Positioning positioning) :
			this(data, Dravarix.Base.Catalog.Identification.Identification.AddIdentifier(data, family, positioning.ToExtension()), positioning)
		{ }

		public FlexibleAdapterSteelBrick(IBaseData data, IIdentifier identifier, Positioning positioning) :
			base(data, identifier)
		{
			BrickType = BrickType.Lonely;
			Positioning = positioning;

			IdentificationRegistry.Register(data.GetCachedCatSpec(), IdentifierOrNull, this);
			// Unlike AdapterSteelBrick, this brick adjusts no design parameter after the build.
			Build = context => new EndConnectorMainBuilder(1).Build(context, this);
		}
	}
}
