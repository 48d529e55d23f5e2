/*
 * Defines a lonely, flexibly sub-positioned adapter brick that registers itself under its
 * identifier and builds through SteelworkBuilder. When the build context's side lies partly in the
 * small line centers, the built element also gets a design parameter. That parameter is stored
 * under the key held in Offset and set to the package's plate thickness.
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
using System.Collections.Generic;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public class AdapterSteelBrick : SteelBrick, IBuildableSteelBrick
	{
		public BrickType BrickType { get; }
		public Positioning Positioning { get; }
		public SubPositioning SubPositioning => SubPositioning.Flexible;
		public Func<ISteelBrickBuildContext, IFittingLike> Build { get; set; }

		private readonly string Offset = "OFFS";

		/// <summary>
		/// Derives the identifier from the data, the family and the positioning's extension, then
		/// hands over to the main constructor.
		/// </summary>
		public AdapterSteelBrick(IBaseData data, IFamily family, Positioning positioning) :
			this(data, Dravarix.Base.Catalog.Identification.Identification.AddIdentifier(data, family, positioning.ToExtension()), positioning)
		{ }

		public AdapterSteelBrick(IBaseData data, IIdentifier identifier, Positioning positioning) :
			base(data, identifier)
		{
			BrickType = BrickType.Lonely;
			Positioning = positioning;

			// Registration happens in the constructor, so each instance is known to the registry
			// as soon as it exists.
			IdentificationRegistry.Register(data.GetCachedCatSpec(), IdentifierOrNull, this);
			Build = BuildFunc;
		}

		private IFittingLike BuildFunc(ISteelBrickBuildContext context)
		{
			IFittingLike element = new SteelworkBuilder().Build(context, this);
			if (!context.PreData.Side.IsPartlyIn(ConnectionSide.SmallLineCenters))
			{
				return element;
			}
			IDictionary<string, double> parameter = new Dictionary<string, double>() { { this.Offset, context.PackageData.PlateThickness } };
			element.DesignParameter.ReplaceWith(parameter);
			return element;
		}
	}
}
