/*
 * Abstract start-connector palette that builds only Lonely bricks, one for each of the four main
 * positions, with no sub-positioning and no pairs. AddPositionStates gives each brick three
 * states: the Lonely and Senior start states of its own position, and the Junior start state of
 * the opposite position.
 */
using System;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.Steelwork.EndConnectors
{
	public abstract class PiercingStartPalette : AbstractConnectorPalette<StartConnectorBrick>
	{
		/// <summary>
		/// Each brick may be null, because it comes from GetLonelyConnectorOrNull.
		/// </summary>
		public StartConnectorBrick LonelyTop { get; private set; }
		public StartConnectorBrick LonelyBottom { get; private set; }
		public StartConnectorBrick LonelyFirst { get; private set; }
		public StartConnectorBrick LonelySecond { get; private set; }

		protected PiercingStartPalette(ICachedSteelwork cachedSteelwork, IFamily family, int pieces)
			: base(cachedSteelwork, family, pieces)
		{ }

		protected override void BuildBricks()
		{
			this.LonelyTop = this.GetLonelyConnectorOrNull(Positioning.Top, SubPositioning.None);
			this.LonelyBottom = this.GetLonelyConnectorOrNull(Positioning.Bottom, SubPositioning.None);
			this.LonelyFirst = this.GetLonelyConnectorOrNull(Positioning.FirstSide, SubPositioning.None);
			this.LonelySecond = this.GetLonelyConnectorOrNull(Positioning.SecondSide, SubPositioning.None);
		}

		/// <summary>
		/// CreatePairs is empty because no Senior or Junior bricks are built here, so no successor
		/// links exist to set.
		/// </summary>
		protected override void CreatePairs()
		{ }

		protected override void AddPositionStates(IBrick brick, FittingType type, Positioning positioning, SubPositioning subPositioning)
		{
			// Only Lonely bricks with SubPositioning.None are accepted; any other type or
			// sub-position throws.
			if (type != FittingType.Lonely) { throw new ArgumentOutOfRangeException(nameof(type), type, null); }
			if (subPositioning != SubPositioning.None) { throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null); }
			switch (positioning)
			{
				case Positioning.Top:
					brick.ProvidedStates.Add(LonelyStartSteelProperties.Top);
					brick.ProvidedStates.Add(SeniorStartSteelProperties.Top);
					// The Junior state is mirrored. For example, a Top brick gets LonelyStart Top,
					// SeniorStart Top and JuniorStart Bottom.
					brick.ProvidedStates.Add(JuniorStartSteelProperties.Bottom);
					break;
				case Positioning.Bottom:
					brick.ProvidedStates.Add(LonelyStartSteelProperties.Bottom);
					brick.ProvidedStates.Add(SeniorStartSteelProperties.Bottom);
					brick.ProvidedStates.Add(JuniorStartSteelProperties.Top);
					break;
				case Positioning.FirstSide:
					brick.ProvidedStates.Add(LonelyStartSteelProperties.First);
					brick.ProvidedStates.Add(SeniorStartSteelProperties.First);
					// Side positions mirror the same way: First pairs with Junior Second, and
					// Second pairs with Junior First.
					brick.ProvidedStates.Add(JuniorStartSteelProperties.Second);
					break;
				case Positioning.SecondSide:
					brick.ProvidedStates.Add(LonelyStartSteelProperties.Second);
					brick.ProvidedStates.Add(SeniorStartSteelProperties.Second);
					brick.ProvidedStates.Add(JuniorStartSteelProperties.First);
					break;
				default: throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
			}
		}
	}
}
