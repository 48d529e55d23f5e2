/*
 * Abstract end-connector palette covering ten Lonely positions. These are Top, Bottom, CenterTop,
 * CenterBottom, and Top, Center and Bottom on each of the two sides. BuildBricks first resolves
 * the Lonely bricks, then derives Senior and Junior bricks from the eight non-center Lonely
 * bricks. CreatePairs then links each Senior to the Juniors that may follow it. AddPositionStates
 * adds exactly one end-steel state per call, chosen by fitting type, position and sub-position.
 */
using System;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.Steelwork.EndConnectors
{
	public abstract class TippingEndConnectorPalette : AbstractConnectorPalette<EndConnectorBrick>
	{
		/// <summary>
		/// Every brick here can be null, since each comes from an OrNull lookup.
		/// </summary>
		public EndConnectorBrick LonelyTop { get; private set; }
		public EndConnectorBrick LonelyBottom { get; private set; }
		/// <summary>
		/// The two center positions exist only as Lonely bricks; no Senior or Junior properties are
		/// declared for them.
		/// </summary>
		public EndConnectorBrick LonelyCenterTop { get; private set; }
		public EndConnectorBrick LonelyCenterBottom { get; private set; }
		public EndConnectorBrick LonelyFirstTop { get; private set; }
		public EndConnectorBrick LonelyFirstCenter { get; private set; }
		public EndConnectorBrick LonelyFirstBottom { get; private set; }
		public EndConnectorBrick LonelySecondTop { get; private set; }
		public EndConnectorBrick LonelySecondCenter { get; private set; }
		public EndConnectorBrick LonelySecondBottom { get; private set; }
		/// <summary>
		/// The eight Senior bricks cover the non-center positions.
		/// </summary>
		public EndConnectorBrick SeniorTop { get; private set; }
		public EndConnectorBrick SeniorBottom { get; private set; }
		public EndConnectorBrick SeniorFirstTop { get; private set; }
		public EndConnectorBrick SeniorFirstCenter { get; private set; }
		public EndConnectorBrick SeniorFirstBottom { get; private set; }
		public EndConnectorBrick SeniorSecondTop { get; private set; }
		public EndConnectorBrick SeniorSecondCenter { get; private set; }
		public EndConnectorBrick SeniorSecondBottom { get; private set; }
		/// <summary>
		/// The eight Junior bricks cover the same eight positions as the Senior bricks.
		/// </summary>
		public EndConnectorBrick JuniorTop { get; private set; }
		public EndConnectorBrick JuniorBottom { get; private set; }
		public EndConnectorBrick JuniorFirstTop { get; private set; }
		public EndConnectorBrick JuniorFirstCenter { get; private set; }
		public EndConnectorBrick JuniorFirstBottom { get; private set; }
		public EndConnectorBrick JuniorSecondTop { get; private set; }
		public EndConnectorBrick JuniorSecondCenter { get; private set; }
		public EndConnectorBrick JuniorSecondBottom { get; private set; }

		protected TippingEndConnectorPalette(ICachedSteelwork cachedSteelwork, IFamily family, int pieces)
			: base(cachedSteelwork, family, pieces)
		{ }

		/// <summary>
		/// The order matters because every Senior and Junior lookup takes an already built Lonely
		/// brick as input. The Lonely assignments must therefore run first.
		/// </summary>
		protected override void BuildBricks()
		{
			this.LonelyTop = this.GetLonelyConnectorOrNull(Positioning.Top, SubPositioning.None);
			this.LonelyBottom = this.GetLonelyConnectorOrNull(Positioning.Bottom, SubPositioning.None);
			this.LonelyCenterTop = this.GetLonelyConnectorOrNull(Positioning.CenterTop, SubPositioning.None);
			this.LonelyCenterBottom = this.GetLonelyConnectorOrNull(Positioning.CenterBottom, SubPositioning.None);
			// Side positions take a real sub-position, while Top, Bottom and the center positions
			// use SubPositioning.None.
			this.LonelyFirstTop = this.GetLonelyConnectorOrNull(Positioning.FirstSide, SubPositioning.Top);
			this.LonelyFirstCenter = this.GetLonelyConnectorOrNull(Positioning.FirstSide, SubPositioning.Center);
			this.LonelyFirstBottom = this.GetLonelyConnectorOrNull(Positioning.FirstSide, SubPositioning.Bottom);
			this.LonelySecondTop = this.GetLonelyConnectorOrNull(Positioning.SecondSide, SubPositioning.Top);
			this.LonelySecondCenter = this.GetLonelyConnectorOrNull(Positioning.SecondSide, SubPositioning.Center);
			this.LonelySecondBottom = this.GetLonelyConnectorOrNull(Positioning.SecondSide, SubPositioning.Bottom);
			// Each Senior is derived from the Lonely brick of the same position, for example
			// SeniorFirstTop from LonelyFirstTop.
			this.SeniorTop = this.GetSeniorConnectorOrNull(this.LonelyTop);
			this.SeniorBottom = this.GetSeniorConnectorOrNull(this.LonelyBottom);
			this.SeniorFirstTop = this.GetSeniorConnectorOrNull(this.LonelyFirstTop);
			this.SeniorFirstCenter = this.GetSeniorConnectorOrNull(this.LonelyFirstCenter);
			this.SeniorFirstBottom = this.GetSeniorConnectorOrNull(this.LonelyFirstBottom);
			this.SeniorSecondTop = this.GetSeniorConnectorOrNull(this.LonelySecondTop);
			this.SeniorSecondCenter = this.GetSeniorConnectorOrNull(this.LonelySecondCenter);
			this.SeniorSecondBottom = this.GetSeniorConnectorOrNull(this.LonelySecondBottom);
			// Each Junior is derived from the same Lonely brick as its Senior counterpart.
			this.JuniorTop = this.GetJuniorConnectorOrNull(this.LonelyTop);
			this.JuniorBottom = this.GetJuniorConnectorOrNull(this.LonelyBottom);
			this.JuniorFirstTop = this.GetJuniorConnectorOrNull(this.LonelyFirstTop);
			this.JuniorFirstCenter = this.GetJuniorConnectorOrNull(this.LonelyFirstCenter);
			this.JuniorFirstBottom = this.GetJuniorConnectorOrNull(this.LonelyFirstBottom);
			this.JuniorSecondTop = this.GetJuniorConnectorOrNull(this.LonelySecondTop);
			this.JuniorSecondCenter = this.GetJuniorConnectorOrNull(this.LonelySecondCenter);
			this.JuniorSecondBottom = this.GetJuniorConnectorOrNull(this.LonelySecondBottom);
		}

		/// <summary>
		/// CreatePairs runs after BuildBricks and dereferences every Senior directly. If any Senior
		/// is null, the call throws a NullReferenceException. This method sets up 16 links in
		/// total.
		/// </summary>
		protected override void CreatePairs()
		{
			// Only the Senior needs to know which combinations can be built with which Junior, as the Junior always is the last
			// part of a sequence of Connectors.
			this.SeniorTop.AddSuccessors(this.JuniorBottom);
			// Top and Bottom cross over: SeniorTop accepts only JuniorBottom, and SeniorBottom
			// accepts only JuniorTop.
			this.SeniorBottom.AddSuccessors(this.JuniorTop);
			// A side Top Senior accepts the opposite sub-position on its own side plus both Top
			// and Bottom on the other side, never its own position and never a Center. For
			// example, SeniorFirstTop links to JuniorFirstBottom, JuniorSecondTop and
			// JuniorSecondBottom.
			this.SeniorFirstTop.AddSuccessors(this.JuniorFirstBottom, this.JuniorSecondTop, this.JuniorSecondBottom);
			// Center side positions pair only across sides: FirstCenter with SecondCenter.
			this.SeniorFirstCenter.AddSuccessors(this.JuniorSecondCenter);
			// SeniorFirstBottom mirrors SeniorFirstTop, swapping its own-side partner to
			// JuniorFirstTop.
			this.SeniorFirstBottom.AddSuccessors(this.JuniorFirstTop, this.JuniorSecondTop, this.JuniorSecondBottom);
			// Second-side Seniors mirror the first-side rules with the sides swapped.
			this.SeniorSecondTop.AddSuccessors(this.JuniorFirstTop, this.JuniorFirstBottom, this.JuniorSecondBottom);
			this.SeniorSecondCenter.AddSuccessors(this.JuniorFirstCenter);
			this.SeniorSecondBottom.AddSuccessors(this.JuniorFirstTop, this.JuniorFirstBottom, this.JuniorSecondTop);
		}

		/// <summary>
		/// Unlike the start palette, this adds only the state that matches the given type, with no
		/// mirrored states of other types.
		/// </summary>
		protected override void AddPositionStates(IBrick brick, FittingType type, Positioning positioning, SubPositioning subPositioning)
		{
			switch (type)
			{
				// Only the Lonely branch accepts CenterTop and CenterBottom. The same positions
				// passed as Senior or Junior fall through to the throwing default.
				case FittingType.Lonely:
					switch (positioning)
					{
						// For Top, Bottom and the center positions, subPositioning is not checked
						// and is ignored.
						case Positioning.Top: brick.ProvidedStates.Add(LonelyEndSteelProperties.Top); break;
						case Positioning.Bottom: brick.ProvidedStates.Add(LonelyEndSteelProperties.Bottom); break;
						case Positioning.CenterTop: brick.ProvidedStates.Add(LonelyEndSteelProperties.CenterTop); break;
						case Positioning.CenterBottom: brick.ProvidedStates.Add(LonelyEndSteelProperties.CenterBottom); break;
						// A side position needs Top, Center or Bottom as its sub-position;
						// SubPositioning.None throws here.
						case Positioning.FirstSide:
							switch (subPositioning)
							{
								case SubPositioning.Top: brick.ProvidedStates.Add(LonelyEndSteelProperties.FirstTop); break;
								case SubPositioning.Center: brick.ProvidedStates.Add(LonelyEndSteelProperties.FirstCenter); break;
								case SubPositioning.Bottom: brick.ProvidedStates.Add(LonelyEndSteelProperties.FirstBottom); break;
								default: throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
							}
							break;
						case Positioning.SecondSide:
							switch (subPositioning)
							{
								case SubPositioning.Top: brick.ProvidedStates.Add(LonelyEndSteelProperties.SecondTop); break;
								case SubPositioning.Center: brick.ProvidedStates.Add(LonelyEndSteelProperties.SecondCenter); break;
								case SubPositioning.Bottom: brick.ProvidedStates.Add(LonelyEndSteelProperties.SecondBottom); break;
								default: throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
							}
							break;
						default: throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
					}
					break;
				// The Senior branch has the same shape as the Lonely one, minus the center
				// positions, so it matches the eight Senior bricks built above.
				case FittingType.Senior:
					switch (positioning)
					{
						case Positioning.Top: brick.ProvidedStates.Add(SeniorEndSteelProperties.Top); break;
						case Positioning.Bottom: brick.ProvidedStates.Add(SeniorEndSteelProperties.Bottom); break;
						case Positioning.FirstSide:
							switch (subPositioning)
							{
								case SubPositioning.Top: brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstTop); break;
								case SubPositioning.Center: brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstCenter); break;
								case SubPositioning.Bottom: brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstBottom); break;
								default: throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
							}
							break;
						case Positioning.SecondSide:
							switch (subPositioning)
							{
								case SubPositioning.Top: brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondTop); break;
								case SubPositioning.Center: brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondCenter); break;
								case SubPositioning.Bottom: brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondBottom); break;
								default: throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
							}
							break;
						default: throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
					}
					break;
				// The Junior branch mirrors the Senior branch using the Junior end-steel states.
				case FittingType.Junior:
					switch (positioning)
					{
						case Positioning.Top: brick.ProvidedStates.Add(JuniorEndSteelProperties.Top); break;
						case Positioning.Bottom: brick.ProvidedStates.Add(JuniorEndSteelProperties.Bottom); break;
						case Positioning.FirstSide:
							switch (subPositioning)
							{
								case SubPositioning.Top: brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstTop); break;
								case SubPositioning.Center: brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstCenter); break;
								case SubPositioning.Bottom: brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstBottom); break;
								default: throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
							}
							break;
						case Positioning.SecondSide:
							switch (subPositioning)
							{
								case SubPositioning.Top: brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondTop); break;
								case SubPositioning.Center: brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondCenter); break;
								case SubPositioning.Bottom: brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondBottom); break;
								default: throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
							}
							break;
						default: throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
					}
					break;
				// Any fitting type other than Lonely, Senior or Junior is rejected.
				default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
	}
}
