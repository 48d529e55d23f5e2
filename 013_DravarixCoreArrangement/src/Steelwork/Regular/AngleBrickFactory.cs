/*
 * Builds sets of AngleBrick objects and returns them as a TypedTuple for the arrangement
 * combinatorics. Each method creates bricks at fixed positionings and links a starting brick to
 * the brick that must follow it with AddSuccessors. Linked bricks share one picture getter: the
 * starting brick gets a new one from Picturing, and its partners reuse that brick's GetPic, so the
 * starting brick must be built first. Several methods also attach requirements with Demand or
 * DemandOneOf, and mark pair starts with the IsPair state, which limits which connection
 * properties each brick accepts.
 */
#nullable enable

using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    /// <summary>
    /// Stateless static factory: every call builds new bricks, so nothing is shared between the
    /// tuples of two calls.
    /// </summary>
    public static class AngleBrickFactory
    {
        /// <summary>
        /// acts as factory for a set of angle bricks at the given positioning
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetTuple(
            IBaseData data,
            IFamily family,
            Positioning positioning,
            SidePositioning sidePositioning)
        {
            // The First brick uses the base data's own picture getter and gets no successor, so it
            // is the single, unpaired option.
            var first = new AngleBrick(data, family, BrickType.First, positioning, sidePositioning, data.GetPic);
            // The Second brick gets a new pair picture getter made from DravarixId; it is built
            // before the Last brick because that brick reuses seconds.GetPic.
            var seconds = new AngleBrick(data, family, BrickType.Second, positioning, sidePositioning, Picturing.GenerateGetPicPair(data.DravarixId));
            var last = new AngleBrick(data, family, BrickType.Last, positioning, sidePositioning, seconds.GetPic);
            // Links the pair: the Last brick is the successor of the Second brick, while the First
            // brick stays unlinked.
            seconds.AddSuccessors(last);
            
            // Only the Second brick carries IsPair, so the pair state is provided where the pair
            // starts and not by its successor.
            seconds.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            
            // Tuple order is First, Second, Last, each built with the same positioning and side
            // positioning from the arguments.
            return new([first, seconds, last]);
        }
        
        /// <summary>
        /// Create the default bricks, that compose a pair, which may be lonely
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="withConnectors"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetDefaultLonelyAndPairBricks(IBaseData data, IFamily family, bool withConnectors, string idExtension = "")
        {
            // Single brick at the central lower start, typed First and with no successor, so it
            // can be used without a partner; it uses the plain picture getter of the data.
            var centralWallLonely = new AngleBrick(data, family, BrickType.First, Positioning.CentralLowerStart, SidePositioning.None, data.GetPic, idExtension);
            
            // Also typed First, but at the central upper end, so it covers the single case at the
            // other end of the central wall.
            var centralWallLast = new AngleBrick(data, family, BrickType.First, Positioning.CentralUpperEnd, SidePositioning.None, data.GetPic, idExtension);
            (var centralWallPairSecond, var centralWallPairLast) = GetTopDownPair(data, family, idExtension);
            
            // Four bricks in order: lower single, upper single, pair Second, pair Last.
            return new([centralWallLonely, centralWallLast, centralWallPairSecond, centralWallPairLast]);
        }
        
        /// <summary>
        /// Returns only the two central single bricks built the same way as in
        /// GetDefaultLonelyAndPairBricks, with no pair and no successors.
        /// </summary>
        public static TypedTuple<AngleBrick> GetTopBottomLonely(IBaseData data, IFamily family, string idExtension = "")
        {
            var centralWallLonely = new AngleBrick(data, family, BrickType.First, Positioning.CentralLowerStart, SidePositioning.None, data.GetPic, idExtension);
            
            var centralWallLast = new AngleBrick(data, family, BrickType.First, Positioning.CentralUpperEnd, SidePositioning.None, data.GetPic, idExtension);
            return new([centralWallLonely, centralWallLast]);
        }

        /// <summary>
        /// Create the default bricks, that compose a pair going down
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetTopDownPair(IBaseData data, IFamily family, string idExtension = "")
        {
            // Second brick at the central lower start owns the new pair picture getter; the Last
            // brick below reuses it.
            var centralWallPairSecond = new AngleBrick(data, family, BrickType.Second, Positioning.CentralLowerStart, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId), idExtension);
            var centralWallPairLast = new AngleBrick(data, family, BrickType.Last, Positioning.CentralUpperEnd, SidePositioning.None, centralWallPairSecond.GetPic, idExtension);
            // The successor link ties the upper-end Last brick to this lower-start Second brick,
            // so the pair runs from lower start to upper end.
            centralWallPairSecond.AddSuccessors(centralWallPairLast);
            
            // Marks the Second brick as the start of a pair.
            centralWallPairSecond.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            
            return new([centralWallPairSecond, centralWallPairLast]);
        }
        
        /// <summary>
        /// Overload that gives each brick an identifier instead of a family, picture getter and
        /// idExtension: seniorIdentifier goes to the lower-start Second brick and juniorIdentifier
        /// to the upper-end Last brick.
        /// </summary>
        public static TypedTuple<AngleBrick> GetTopDownPair(IBaseData data, IIdentifier seniorIdentifier, IIdentifier juniorIdentifier)
        {
            var centralWallPairSecond = new AngleBrick(data, BrickType.Second, Positioning.CentralLowerStart, SidePositioning.None, seniorIdentifier);
            var centralWallPairLast = new AngleBrick(data, BrickType.Last, Positioning.CentralUpperEnd, SidePositioning.None, juniorIdentifier);
            // Same successor link and IsPair state as the family-based overload, so both overloads
            // produce pairs of the same shape.
            centralWallPairSecond.AddSuccessors(centralWallPairLast);
            
            centralWallPairSecond.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            
            return new([centralWallPairSecond, centralWallPairLast]);
        }

        /// <summary>
        /// Create the default bricks, that compose a side pair
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetSidePair(IBaseData data, IFamily family, string idExtension = "")
        {
            // Same pair pattern as GetTopDownPair, but at SideLeftStart and SideRightEnd, so the
            // pair spans the side from left start to right end.
            var centralWallPairSecond = new AngleBrick(data, family, BrickType.Second, Positioning.SideLeftStart, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId), idExtension);
            var centralWallPairLast = new AngleBrick(data, family, BrickType.Last, Positioning.SideRightEnd, SidePositioning.None, centralWallPairSecond.GetPic, idExtension);
            // The right-end Last brick becomes the successor of the left-start Second brick and
            // shares its picture getter.
            centralWallPairSecond.AddSuccessors(centralWallPairLast);
            
            centralWallPairSecond.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            
            return new([centralWallPairSecond, centralWallPairLast]);
        }

        /// <summary>
        /// Create angle bricks with a top-down main wall pairs, which may be lonely ot not
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetSimpleMainPair(
            IBaseData data,
            IFamily family,
            ProfileSideProperty? attachedSideProperty = null,
            ProfileSideProperty? owningSideProperty = null, 
            string idExtension = "")
        {
            // Two single First bricks with the plain picture getter, one at each central end.
            var centralWallLonely = new AngleBrick(data, family, BrickType.First, Positioning.CentralLowerStart, SidePositioning.None, data.GetPic, idExtension);
            var centralWallLast = new AngleBrick(data, family, BrickType.First, Positioning.CentralUpperEnd, SidePositioning.None, data.GetPic, idExtension);
            
            // Pair bricks: the Second brick owns the pair picture getter and the Last brick reuses
            // it.
            var centralWallPairSecond = new AngleBrick(data, family, BrickType.Second, Positioning.CentralLowerStart, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId), idExtension);
            var centralWallPairLast = new AngleBrick(data, family, BrickType.Last, Positioning.CentralUpperEnd, SidePositioning.None, centralWallPairSecond.GetPic, idExtension);
            centralWallPairSecond.AddSuccessors(centralWallPairLast);

            // With no attached property both null checks are skipped and the bricks carry no
            // demands. With one, the lower-start bricks demand OnAttachedAtTop and the upper-end
            // bricks demand OnAttachedAtBottom.
            if(attachedSideProperty is not null)
            {
                centralWallLonely.Demand(attachedSideProperty.OnAttachedAtTop);
                centralWallLast.Demand(attachedSideProperty.OnAttachedAtBottom);
                centralWallPairSecond.Demand(attachedSideProperty.OnAttachedAtTop);
                centralWallPairLast.Demand(attachedSideProperty.OnAttachedAtBottom);
            }
            
            // Every one of the four bricks, single or pair, demands the same
            // OnOwningTowardsAttached, whatever its position.
            if(owningSideProperty is not null)
            {
                centralWallLonely.Demand(owningSideProperty.OnOwningTowardsAttached);
                centralWallLast.Demand(owningSideProperty.OnOwningTowardsAttached);
                centralWallPairSecond.Demand(owningSideProperty.OnOwningTowardsAttached);
                centralWallPairLast.Demand(owningSideProperty.OnOwningTowardsAttached);
            }
            
            // Order: lower single, upper single, pair Second, pair Last.
            return new([centralWallLonely, centralWallLast, centralWallPairSecond, centralWallPairLast]);
        }

        /// <summary>
        /// Create a complex main pair, that may be lonely, with mirrored representatives
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mirrorData"></param>
        /// <param name="family"></param>
        /// <param name="attachedSideProperty"></param>
        /// <param name="owningSideProperty"></param>
        /// <param name="idExtension"></param>
        /// <param name="allowCross"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetComplexMainPair(
            IBaseData data,
            IBaseData mirrorData,
            IFamily family,
            ProfileSideProperty? attachedSideProperty = null,
            ProfileSideProperty? owningSideProperty = null, 
            string idExtension = "",
            bool allowCross = false)
        {
            // Four single bricks: two from data keep idExtension as given, and two from mirrorData
            // get "_M" in front of it; for example idExtension "_A" yields "_M_A" for the mirrored
            // bricks.
            var firstSide1 = new AngleBrick(data, family, BrickType.First, Positioning.CentralLowerStart, SidePositioning.None, data.GetPic, idExtension);
            var firstSide2 = new AngleBrick(mirrorData, family, BrickType.First, Positioning.CentralLowerStart, SidePositioning.None, mirrorData.GetPic, $"_M{idExtension}");
            var firstSide3 = new AngleBrick(mirrorData, family, BrickType.First, Positioning.CentralUpperEnd, SidePositioning.None, mirrorData.GetPic, $"_M{idExtension}");
            var firstSide4 = new AngleBrick(data, family, BrickType.First, Positioning.CentralUpperEnd, SidePositioning.None, data.GetPic, idExtension);
            
            // secondSide1 creates the pair picture getter; the other three pair bricks, mirrored
            // or not, reuse secondSide1.GetPic, so all four share it.
            var secondSide1 = new AngleBrick(data, family, BrickType.Second, Positioning.CentralLowerStart, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId), idExtension);
            var secondSide2 = new AngleBrick(mirrorData, family, BrickType.Second, Positioning.CentralLowerStart, SidePositioning.None, secondSide1.GetPic, $"_M{idExtension}");
            var secondSide3 = new AngleBrick(mirrorData, family, BrickType.Last, Positioning.CentralUpperEnd, SidePositioning.None, secondSide1.GetPic, $"_M{idExtension}");
            var secondSide4 = new AngleBrick(data, family, BrickType.Last, Positioning.CentralUpperEnd, SidePositioning.None, secondSide1.GetPic, idExtension);
            // By default each Second brick is followed by the Last brick from the other data: the
            // data Second leads to the mirrored Last, and the mirrored Second leads to the data
            // Last.
            secondSide1.AddSuccessors(secondSide3);
            secondSide2.AddSuccessors(secondSide4);

            // allowCross adds the pairings within the same data, so each Second brick then has two
            // possible successors.
            if(allowCross)
            {
                secondSide1.AddSuccessors(secondSide4);
                secondSide2.AddSuccessors(secondSide3);
            }
            
            // Demands follow position only: lower-start bricks demand OnAttachedAtTop and
            // upper-end bricks demand OnAttachedAtBottom, whether they come from data or
            // mirrorData.
            if(attachedSideProperty is not null)
            {
                firstSide1.Demand(attachedSideProperty.OnAttachedAtTop);
                firstSide2.Demand(attachedSideProperty.OnAttachedAtTop);
                firstSide3.Demand(attachedSideProperty.OnAttachedAtBottom);
                firstSide4.Demand(attachedSideProperty.OnAttachedAtBottom);
                secondSide1.Demand(attachedSideProperty.OnAttachedAtTop);
                secondSide2.Demand(attachedSideProperty.OnAttachedAtTop);
                secondSide3.Demand(attachedSideProperty.OnAttachedAtBottom);
                secondSide4.Demand(attachedSideProperty.OnAttachedAtBottom);
            }
            
            if(owningSideProperty is not null)
            {
                // Each OneOfManyRequirement takes two alternatives, each an owning side property
                // combined by & with Start or End. "first" accepts first side with Start or second
                // side with End, and "second" swaps the sides.
                IRequirement first = new OneOfManyRequirement(owningSideProperty.OnOwningAtFirstSide & SteelConnectionProperties.Start, owningSideProperty.OnOwningAtSecondSide & SteelConnectionProperties.End);
                IRequirement second = new OneOfManyRequirement(owningSideProperty.OnOwningAtSecondSide & SteelConnectionProperties.Start, owningSideProperty.OnOwningAtFirstSide & SteelConnectionProperties.End);
                
                // Each brick may meet either OnOwningTowardsAttached or its requirement. Bricks
                // numbered 1 and 3 get "first" and bricks numbered 2 and 4 get "second", so the
                // choice follows the variable number and not the data source.
                firstSide1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, first);
                firstSide2.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, second);
                firstSide3.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, first);
                firstSide4.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, second);
                secondSide1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, first);
                secondSide2.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, second);
                secondSide3.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, first);
                secondSide4.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, second);
            }
            
            // Alignment is demanded even when both properties are null. It uses the same odd/even
            // split as above: 1 and 3 demand FirstSideAligned, 2 and 4 demand SecondSideAligned.
            firstSide1.Demand(SteelConnectionProperties.FirstSideAligned);
            firstSide2.Demand(SteelConnectionProperties.SecondSideAligned);
            firstSide3.Demand(SteelConnectionProperties.FirstSideAligned);
            firstSide4.Demand(SteelConnectionProperties.SecondSideAligned);
            secondSide1.Demand(SteelConnectionProperties.FirstSideAligned);
            secondSide2.Demand(SteelConnectionProperties.SecondSideAligned);
            secondSide3.Demand(SteelConnectionProperties.FirstSideAligned);
            secondSide4.Demand(SteelConnectionProperties.SecondSideAligned);
            
            // Order: the four single First bricks, then the two Second and two Last pair bricks.
            return new([firstSide1, firstSide2, firstSide3, firstSide4, secondSide1, secondSide2, secondSide3, secondSide4]);
        }

        /// <summary>
        /// Create a complex side pair, that may be lonely, with mirrored representatives
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mirrorData"></param>
        /// <param name="family"></param>
        /// <param name="attachedSideProperty"></param>
        /// <param name="owningSideProperty"></param>
        /// <param name="idExtension"></param>
        /// <param name="allowCross"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetComplexSidePair(
            IBaseData data,
            IBaseData mirrorData,
            IFamily family,
            ProfileSideProperty? attachedSideProperty = null,
            ProfileSideProperty? owningSideProperty = null, 
            string idExtension = "",
            bool allowCross = false)
        {
            // Side version of GetComplexMainPair: positions are SideLeftStart and SideRightEnd,
            // and mirrored ids get "_M" in front of idExtension by concatenation.
            var firstSide1 = new AngleBrick(data, family, BrickType.First, Positioning.SideLeftStart, SidePositioning.None, data.GetPic, idExtension);
            var firstSide2 = new AngleBrick(mirrorData, family, BrickType.First, Positioning.SideLeftStart, SidePositioning.None, mirrorData.GetPic, "_M" + idExtension);
            var firstSide3 = new AngleBrick(mirrorData, family, BrickType.First, Positioning.SideRightEnd, SidePositioning.None, mirrorData.GetPic, "_M" + idExtension);
            var firstSide4 = new AngleBrick(data, family, BrickType.First, Positioning.SideRightEnd, SidePositioning.None, data.GetPic, idExtension);
            
            // As in the main variant, secondSide1 owns the pair picture getter that the other
            // three pair bricks reuse.
            var secondSide1 = new AngleBrick(data, family, BrickType.Second, Positioning.SideLeftStart, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId), idExtension);
            var secondSide2 = new AngleBrick(mirrorData, family, BrickType.Second, Positioning.SideLeftStart, SidePositioning.None, secondSide1.GetPic, "_M" + idExtension);
            var secondSide3 = new AngleBrick(mirrorData, family, BrickType.Last, Positioning.SideRightEnd, SidePositioning.None, secondSide1.GetPic, "_M" + idExtension);
            var secondSide4 = new AngleBrick(data, family, BrickType.Last, Positioning.SideRightEnd, SidePositioning.None, secondSide1.GetPic, idExtension);
            // Same successor pattern as the main variant: across the data sources by default, and
            // within the same source as well when allowCross is set.
            secondSide1.AddSuccessors(secondSide3);
            secondSide2.AddSuccessors(secondSide4);
            
            if(allowCross)
            {
                secondSide1.AddSuccessors(secondSide4);
                secondSide2.AddSuccessors(secondSide3);
            }
            
            // Left-start bricks demand OnAttachedAtFirstSide and right-end bricks
            // OnAttachedAtSecondSide, regardless of mirroring.
            if(attachedSideProperty is not null)
            {
                firstSide1.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                firstSide2.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                firstSide3.Demand(attachedSideProperty.OnAttachedAtSecondSide);
                firstSide4.Demand(attachedSideProperty.OnAttachedAtSecondSide);
                secondSide1.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                secondSide2.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                secondSide3.Demand(attachedSideProperty.OnAttachedAtSecondSide);
                secondSide4.Demand(attachedSideProperty.OnAttachedAtSecondSide);
            }
            
            if(owningSideProperty is not null)
            {
                // Unlike the main variant, each option pairs OnOwningTowardsAttached directly with
                // the owning property for the brick's side, with no Start or End combination:
                // first side at left start, second side at right end.
                firstSide1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                firstSide2.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                firstSide3.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
                firstSide4.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
                secondSide1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                secondSide2.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                secondSide3.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
                secondSide4.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
            }
            
            // Alignment here follows position: left-start bricks demand FirstSideAligned and
            // right-end bricks SecondSideAligned, unlike the odd/even split used in
            // GetComplexMainPair.
            firstSide1.Demand(SteelConnectionProperties.FirstSideAligned);
            firstSide2.Demand(SteelConnectionProperties.FirstSideAligned);
            firstSide3.Demand(SteelConnectionProperties.SecondSideAligned);
            firstSide4.Demand(SteelConnectionProperties.SecondSideAligned);
            secondSide1.Demand(SteelConnectionProperties.FirstSideAligned);
            secondSide2.Demand(SteelConnectionProperties.FirstSideAligned);
            secondSide3.Demand(SteelConnectionProperties.SecondSideAligned);
            secondSide4.Demand(SteelConnectionProperties.SecondSideAligned);
            
            return new([firstSide1, firstSide2, firstSide3, firstSide4, secondSide1, secondSide2, secondSide3, secondSide4]);
        }

        /// <summary>
        /// Create single angle bricks for a quattro foundation. SUNK STATE AT PARENT.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="idExtension"></param>
        /// <returns></returns>
        public static TypedTuple<AngleBrick> GetQuattroFoundation(IBaseData data, IFamily family, string idExtension = "")
        {
            // Four foundation bricks, one per position and each with its own foundation type, all
            // sharing the one picture getter from GenerateGetPicQuattro that firstFirst owns.
            var firstFirst = new AngleBrick(data, family, BrickType.FirstFoundation, Positioning.CentralLowerStart, SidePositioning.None, Picturing.GenerateGetPicQuattro(data.DravarixId), idExtension);
            var secondFirst = new AngleBrick(data, family, BrickType.SecondFoundation, Positioning.CentralUpperEnd, SidePositioning.None, firstFirst.GetPic, idExtension);
            var firstSecond = new AngleBrick(data, family, BrickType.ThirdFoundation, Positioning.SideLeftStart, SidePositioning.None, firstFirst.GetPic, idExtension);
            var secondSecond = new AngleBrick(data, family, BrickType.FourthFoundation, Positioning.SideRightEnd, SidePositioning.None, firstFirst.GetPic, idExtension);
            
            // Chains the four bricks in one line: central lower, then central upper, then side
            // left, then side right, each with a single successor.
            firstFirst.AddSuccessors(secondFirst);
            secondFirst.AddSuccessors(firstSecond);
            firstSecond.AddSuccessors(secondSecond);
            
            // Tuple order matches the successor chain.
            return new([firstFirst, secondFirst, firstSecond, secondSecond]);
        }
    }
}
