/*
 * Finds the end-connector bricks a flat member can use and records which of them may follow which.
 * BuildBricks fills the properties from positioning lookups. It sets twelve single connectors,
 * senior and junior variants taken from the four face singles, and four numbered chain members.
 * CreatePairs reads those properties to link successors, so it must run after BuildBricks. A brick
 * the lookup leaves null keeps its links from being added.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.Steelwork.Palettes
{
	public class FlatEndConnectorPalette : EndConnectorPalette
	{
		public FlatEndConnectorPalette(EndConnectorData data, SmallParts.SmallPartCategory smallPartCategory, IFamily family)
			: base(data, smallPartCategory, family)
		{
		}
		

		/// <summary>
		/// Each single connector is looked up by its own positioning and may stay null when the
		/// lookup returns nothing.
		/// </summary>
		public EndConnectorBrick LonelyCenterNA { get; protected set; }
		public EndConnectorBrick LonelyCenterNB { get; protected set; }
		public EndConnectorBrick LonelyCenterNC { get; protected set; }
		public EndConnectorBrick LonelyCenterND { get; protected set; }
		public EndConnectorBrick LonelyCenterTop { get; protected set; }
		public EndConnectorBrick LonelyCenterBottom { get; protected set; }
		public EndConnectorBrick LonelyCenterFirstSide { get; protected set; }
		public EndConnectorBrick LonelyCenterSecondSide { get; protected set; }
		public EndConnectorBrick LonelyTop { get; protected set; }
		public EndConnectorBrick LonelyBottom { get; protected set; }
		public EndConnectorBrick LonelyFirstSide { get; protected set; }
		public EndConnectorBrick LonelySecondSide { get; protected set; }

		/// <summary>
		/// Senior and junior bricks come from the single connector on the same face, so the single
		/// connectors must be assigned first.
		/// </summary>
		public EndConnectorBrick SeniorTop { get; protected set; }
		public EndConnectorBrick SeniorBottom { get; protected set; }
		public EndConnectorBrick SeniorFirstSide { get; protected set; }
		public EndConnectorBrick SeniorSecondSide { get; protected set; }

		public EndConnectorBrick JuniorTop { get; protected set; }
		public EndConnectorBrick JuniorBottom { get; protected set; }
		public EndConnectorBrick JuniorFirstSide { get; protected set; }
		public EndConnectorBrick JuniorSecondSide { get; protected set; }

		public EndConnectorBrick First { get; protected set; }
		public EndConnectorBrick Second { get; protected set; }
		public EndConnectorBrick Third { get; protected set; }
		public EndConnectorBrick Forth { get; protected set; }
			
		protected override void BuildBricks()
		{
			LonelyCenterNA = GetLonelyConnectorOrNull(Positioning.CenterNA);
			LonelyCenterNB = GetLonelyConnectorOrNull(Positioning.CenterNB);
			LonelyCenterNC = GetLonelyConnectorOrNull(Positioning.CenterNC);
			LonelyCenterND = GetLonelyConnectorOrNull(Positioning.CenterND);
			LonelyCenterTop = GetLonelyConnectorOrNull(Positioning.CenterTop);
			LonelyCenterBottom = GetLonelyConnectorOrNull(Positioning.CenterBottom);
			LonelyCenterFirstSide = GetLonelyConnectorOrNull(Positioning.CenterFirstSide);
			LonelyCenterSecondSide = GetLonelyConnectorOrNull(Positioning.CenterSecondSide);
			LonelyTop = GetLonelyConnectorOrNull(Positioning.Top);
			LonelyBottom = GetLonelyConnectorOrNull(Positioning.Bottom);
			LonelyFirstSide = GetLonelyConnectorOrNull(Positioning.FirstSide);
			LonelySecondSide = GetLonelyConnectorOrNull(Positioning.SecondSide);

			// These lines read LonelyTop and the other face singles set just above, so moving this
			// block earlier would pass unset values.
			SeniorTop = GetSeniorConnectorOrNull(LonelyTop);
			SeniorBottom = GetSeniorConnectorOrNull(LonelyBottom);
			SeniorFirstSide = GetSeniorConnectorOrNull(LonelyFirstSide);
			SeniorSecondSide = GetSeniorConnectorOrNull(LonelySecondSide);

			JuniorTop = GetJuniorConnectorOrNull(LonelyTop);
			JuniorBottom = GetJuniorConnectorOrNull(LonelyBottom);
			JuniorFirstSide = GetJuniorConnectorOrNull(LonelyFirstSide);
			JuniorSecondSide = GetJuniorConnectorOrNull(LonelySecondSide);

			// Each chain member is looked up by its face and its place in the chain, from 1 on the
			// top face to 4 on the second side.
			First = GetQuattroConnectorOrNull(Positioning.Top, 1);
			Second = GetQuattroConnectorOrNull(Positioning.Bottom, 2);
			Third = GetQuattroConnectorOrNull(Positioning.FirstSide, 3);
			Forth = GetQuattroConnectorOrNull(Positioning.SecondSide, 4);
		}

		protected override void CreatePairs()
		{
			// A senior on one face is followed by the junior on the opposite face: top with bottom
			// and first side with second side. The null check only skips a missing senior; a
			// missing junior is still passed.
			SeniorTop?.AddSuccessors(JuniorBottom);
			SeniorBottom?.AddSuccessors(JuniorTop);
			SeniorFirstSide?.AddSuccessors(JuniorSecondSide);
			SeniorSecondSide?.AddSuccessors(JuniorFirstSide);
			// This links the chain as 1 to 2 to 3 to 4; Forth gets no successor, so it ends the
			// chain.
			First?.AddSuccessors(Second);
			Second?.AddSuccessors(Third);
			Third?.AddSuccessors(Forth);
		}

	}
}
