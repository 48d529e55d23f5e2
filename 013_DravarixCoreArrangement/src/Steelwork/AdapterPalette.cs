/*
 * Supplies one flexible adapter brick for each of four positionings (top, bottom, center top,
 * center bottom), all built from the same data and family. GetMatchingBrick answers a request from
 * a lonely brick by looking up the palette brick with the requested positioning. Any other request
 * is logged as an error and answered with null.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Builder;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Arrangement.Steelwork.Palettes;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Arrangement.Steelwork
{
	public class AdapterPalette : IMatchablePalette
	{
		private IBaseData Data { get; }
		private string Caption { get; }

		public IPositionedSteelBrick LonelyCenterTop { get; }
		public IPositionedSteelBrick LonelyCenterBottom { get; }
		public IPositionedSteelBrick LonelyTop { get; }
		public IPositionedSteelBrick LonelyBottom { get; }

		/// <summary>
		/// Filled at construction in the order top, bottom, center top, center bottom. All returns
		/// this same list, so a change to it shows in both.
		/// </summary>
		public IList<IPositionedSteelBrick> Lonelys { get; }
		public IEnumerable<IPositionedSteelBrick> All { get { return this.Lonelys; } }

		public AdapterPalette(IBaseData data, IFamily family)
		{
			this.Data = data;
			this.Caption = Data.Caption;
			this.LonelyTop = new FlexibleAdapterSteelBrick(data, family, Positioning.Top);
			this.LonelyBottom = new FlexibleAdapterSteelBrick(data, family, Positioning.Bottom);
			this.LonelyCenterTop = new FlexibleAdapterSteelBrick(data, family, Positioning.CenterTop);
			this.LonelyCenterBottom = new FlexibleAdapterSteelBrick(data, family, Positioning.CenterBottom);
			this.Lonelys = new List<IPositionedSteelBrick> { LonelyTop, LonelyBottom, LonelyCenterTop, LonelyCenterBottom };
		}

		public IBrick GetMatchingBrick(IPositionedSteelBrick brick, Positioning positioning)
		{
			IBrick returnBrick = null;

			// Only lonely requesters get an answer. For any other brick type returnBrick stays
			// null and falls into the error branch below.
			if (brick.BrickType == BrickType.Lonely)
			{
				returnBrick = Lonelys.FirstOrDefault(b => b.Positioning == positioning);
			}

			// Also reached when a lonely requester asks for a positioning that none of the four
			// bricks has.
			if (returnBrick == null)
			{
				DravarixLog.Error($"{((IRequirement)brick).Caption} with {brick.BrickType} and {positioning} should not request brick of end connector palette »{Caption}«");
			}

			return returnBrick;
		}
	}
}
