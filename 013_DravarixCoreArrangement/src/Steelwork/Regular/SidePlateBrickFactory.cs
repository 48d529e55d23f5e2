/*
 * Builds side-plate bricks as small groups that offer a single plate or a pair of plates for the
 * same joint. A connector brick carries its own picture. A part brick carries a pair picture made
 * from the data's DravarixId, and a virtual part brick reuses that pair picture. The part brick is
 * marked with the IsPair state. In the two-sided variants it also gets the opposite virtual part
 * as its successor.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Costing;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    public static class SidePlateBrickFactory
    {
        /// <summary>
        /// Returns the connector, the part and the virtual part for one position, in that order.
        /// This method links no successors.
        /// </summary>
        public static TypedTuple<SidePlateBrick> GetTuple(IBaseData data, IFamily family, Positioning positioning, SubPositioning subPositioning)
        {
            var single = new SidePlateBrick(data, family, BrickType.Connector, positioning, subPositioning, data.GetPic, "");
            var twin = new SidePlateBrick(data, family, BrickType.Part, positioning, subPositioning, Picturing.GenerateGetPicPair(data.DravarixId), "");
            // The virtual brick reuses twin.GetPic, so both share one pair picture.
            var twinVirtual = new SidePlateBrick(data, family, BrickType.VirtualPart, positioning, subPositioning, twin.GetPic, "");
            // Only the part brick provides IsPair.
            twin.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return new TypedTuple<SidePlateBrick>( new[] { single, twin, twinVirtual });
        }

        /// <summary>
        /// a1 and a2 are single connectors on the first and second sides. a12 is the first-side
        /// part of the pair, and a21 is its second-side virtual counterpart.
        /// </summary>
        public static TypedTuple<SidePlateBrick> GetSimplePair(IBaseData data, IFamily family, SubPositioning subPositioning = SubPositioning.Twin, string idExtension = "", IBaseData mirrorData = null)
        {
            // With no mirrorData given, both sides use the same data.
            if (mirrorData == null) mirrorData = data;
            var a1 = new SidePlateBrick(data, family, BrickType.Connector, Positioning.FirstSide, subPositioning, data.GetPic, idExtension);
            var a2 = new SidePlateBrick(mirrorData, family, BrickType.Connector, Positioning.SecondSide, subPositioning, mirrorData.GetPic, idExtension);
            var a12 = new SidePlateBrick(data, family, BrickType.Part, Positioning.FirstSide, subPositioning, Picturing.GenerateGetPicPair(data.DravarixId), idExtension);
            var a21 = new SidePlateBrick(mirrorData, family, BrickType.VirtualPart, Positioning.SecondSide, subPositioning, a12.GetPic, idExtension);
            // Links the pair so that a21 follows a12.
            a12.AddSuccessors(a21);
            a12.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return new TypedTuple<SidePlateBrick>(new[] { a1, a2, a12, a21 });
        }

        /// <summary>
        /// Builds the same four bricks, with the same successor link and IsPair state, as
        /// GetSimplePair.
        /// </summary>
        public static TypedTuple<SidePlateBrick> GetSimplePairWithSuccessors(
            IBaseData data, IFamily family,
            SubPositioning subPositioning = SubPositioning.Twin, string idExtension = "", IBaseData mirrorData = null)
        {
            if (mirrorData == null) mirrorData = data;
            var a1 = new SidePlateBrick(data, family, BrickType.Connector, Positioning.FirstSide, subPositioning, data.GetPic, idExtension);
            var a2 = new SidePlateBrick(mirrorData, family, BrickType.Connector, Positioning.SecondSide, subPositioning, mirrorData.GetPic, idExtension);
            var a12 = new SidePlateBrick(data, family, BrickType.Part, Positioning.FirstSide, subPositioning, Picturing.GenerateGetPicPair(data.DravarixId), idExtension);
            var a21 = new SidePlateBrick(mirrorData, family, BrickType.VirtualPart, Positioning.SecondSide, subPositioning, a12.GetPic, idExtension);
            a12.AddSuccessors(a21);
            a12.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return new TypedTuple<SidePlateBrick>(new[] { a1, a2, a12, a21 });
        }
    }
}
