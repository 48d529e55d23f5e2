/*
 * Defines a steel brick whose type, positioning and sub-positioning are chosen by the caller,
 * unlike the adapter bricks, which are fixed as lonely. The first constructor creates an
 * identifier from an optional extension, description and picture source and passes it to the
 * second. The second stores the values, registers the brick and sets Build to a SteelworkBuilder
 * run.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using IdentificationRegistry = Dravarix.Core.Arrangement.Identification.IdentificationRegistry;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Builder;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using System;
using System.Drawing;
using Dravarix.Base.Catalog.ConnectionPoint;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public class CentralSteelBrick : SteelBrick, ICentralBrick, IBuildableSteelBrick
	{
		public BrickType BrickType { get; }
		public Positioning Positioning { get; }
		public SubPositioning SubPositioning { get; }

		public Func<ISteelBrickBuildContext, IFittingLike> Build { get; set; }

		/// <summary>
		/// Sub-positioning defaults to Flexible. A null extension, description or picture source is
		/// passed on to AddIdentifier unchanged.
		/// </summary>
		public CentralSteelBrick(IBaseData data, IFamily family, BrickType brickType, Positioning positioning, SubPositioning subPositioning = SubPositioning.Flexible,
			string idExtension = null, string description = null, Func<Image> getPic = null) :
			this(data, Dravarix.Base.Catalog.Identification.Identification.AddIdentifier(data, family, idExtension, description, getPic), brickType, positioning, subPositioning)
		{ }

		public CentralSteelBrick(IBaseData data, IIdentifier identifier, BrickType brickType, Positioning positioning, SubPositioning subPositioning = SubPositioning.Flexible) :
			base(data, identifier)
		{
			BrickType = brickType;
			Positioning = positioning;
			SubPositioning = subPositioning;

			IdentificationRegistry.Register(data.GetCachedCatSpec(), IdentifierOrNull, this);
			// The lambda captures this, so a later build uses this brick's properties as they are
			// at that time.
			Build = context => new SteelworkBuilder().Build(context, this);
		}
	}
}
