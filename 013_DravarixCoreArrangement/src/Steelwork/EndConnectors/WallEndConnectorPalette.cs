/*
 * Abstract end-connector palette with four Lonely positions: Top, CenterTop, CenterBottom and
 * Bottom. It derives Senior and Junior bricks only for Top and Bottom and links each Senior to the
 * opposite Junior. AddPositionStates adds one end-steel state per brick, and no positions use
 * sub-positioning.
 */
using System;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.Steelwork.EndConnectors
{
	public abstract class WallEndConnectorPalette : AbstractConnectorPalette<EndConnectorBrick>
	{
		/// <summary>
		/// All bricks may be null, since they come from OrNull lookups.
		/// </summary>
		public EndConnectorBrick LonelyTop { get; private set; }
		public EndConnectorBrick LonelyCenterTop { get; private set; }
		public EndConnectorBrick LonelyCenterBottom { get; private set; }
		public EndConnectorBrick LonelyBottom { get; private set; }
		public EndConnectorBrick SeniorTop { get; private set; }
		public EndConnectorBrick SeniorBottom { get; private set; }
		public EndConnectorBrick JuniorTop { get; private set; }
		public EndConnectorBrick JuniorBottom { get; private set; }

		protected WallEndConnectorPalette(ICachedSteelwork cachedSteelwork, IFamily family, int pieces)
			: base(cachedSteelwork, family, pieces)
		{ }

		/// <summary>
		/// The Lonely lookups must come before the Senior and Junior lookups, which take the Lonely
		/// Top and Bottom bricks as input.
		/// </summary>
		protected override void BuildBricks()
		{
			this.LonelyTop = this.GetLonelyConnectorOrNull(Positioning.Top, SubPositioning.None);
			this.LonelyBottom = this.GetLonelyConnectorOrNull(Positioning.Bottom, SubPositioning.None);
			this.LonelyCenterTop = this.GetLonelyConnectorOrNull(Positioning.CenterTop, SubPositioning.None);
			this.LonelyCenterBottom = this.GetLonelyConnectorOrNull(Positioning.CenterBottom, SubPositioning.None);
			// The center Lonely bricks have no Senior or Junior counterparts.
			this.SeniorTop = this.GetSeniorConnectorOrNull(this.LonelyTop);
			this.SeniorBottom = this.GetSeniorConnectorOrNull(this.LonelyBottom);
			this.JuniorTop = this.GetJuniorConnectorOrNull(this.LonelyTop);
			this.JuniorBottom = this.GetJuniorConnectorOrNull(this.LonelyBottom);
		}

		/// <summary>
		/// Both Seniors are dereferenced without a check, so a null Senior from BuildBricks makes
		/// this throw a NullReferenceException.
		/// </summary>
		protected override void CreatePairs()
		{
			// Only the Senior needs to know which combinations can be built with which Junior, as the Junior always is the last
			// part of a sequence of Connectors.
			this.SeniorTop.AddSuccessors(this.JuniorBottom);
			// The pairing crosses over: Bottom's Senior accepts only the Top Junior.
			this.SeniorBottom.AddSuccessors(this.JuniorTop);
		}

		/// <summary>
		/// subPositioning is never checked here, so any value, including None, is ignored.
		/// </summary>
		protected override void AddPositionStates(IBrick brick, FittingType type, Positioning positioning, SubPositioning subPositioning)
		{
			switch (type)
			{
				case FittingType.Lonely:
					switch (positioning)
					{
						case Positioning.Top: brick.ProvidedStates.Add(LonelyEndSteelProperties.Top); break;
						case Positioning.Bottom: brick.ProvidedStates.Add(LonelyEndSteelProperties.Bottom); break;
						case Positioning.CenterTop: brick.ProvidedStates.Add(LonelyEndSteelProperties.CenterTop); break;
						case Positioning.CenterBottom: brick.ProvidedStates.Add(LonelyEndSteelProperties.CenterBottom); break;
						default: throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
					}
					break;
				// Senior and Junior accept only Top and Bottom; CenterTop or CenterBottom for
				// these types throws.
				case FittingType.Senior:
					switch (positioning)
					{
						case Positioning.Top: brick.ProvidedStates.Add(SeniorEndSteelProperties.Top); break;
						case Positioning.Bottom: brick.ProvidedStates.Add(SeniorEndSteelProperties.Bottom); break;
						default: throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
					}
					break;
				case FittingType.Junior:
					switch (positioning)
					{
						case Positioning.Top: brick.ProvidedStates.Add(JuniorEndSteelProperties.Top); break;
						case Positioning.Bottom: brick.ProvidedStates.Add(JuniorEndSteelProperties.Bottom); break;
						default: throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
					}
					break;
				default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
	}
}
