/*
 * Builds ready-made sets of angle bricks for one steel base-data item: lonely bricks that stand
 * alone, senior/junior pairs linked through AddSuccessors, mirrored eight-brick sets built from
 * two data items, and a four-brick chain. Each brick built through the public AngleBrick
 * constructor registers its own identifier, whose id and caption come from the brick type,
 * positioning and side. Bricks of one pair or chain share a single picture delegate. The first
 * brick gets a delegate from Picturing, and the later bricks reuse its GetPic, so it must be
 * constructed first. The factory methods then attach requirements through Demand and DemandOneOf
 * and return all bricks in a TypedTuple in a fixed order.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using static Dravarix.Base.Catalog.Steelwork.PositioningExtensions;


namespace Dravarix.Base.Catalog.Steelwork.Regular
{
    /// <summary>
    /// Stateless factory; every call creates and registers fresh bricks, so calling a method twice
    /// for the same data creates a second, separate set.
    /// </summary>
    public static class AngleBrickFactory
    {
        /// <summary>
        /// Builds one lonely brick and one senior/junior pair that all share the caller's
        /// positioning and side. The lonely brick uses the data's own picture, while the pair
        /// shares a generated pair picture. Results are returned in the order lonely, senior,
        /// junior.
        /// </summary>
        public static TypedTuple<AngleBrick> GetTuple(
            IBaseData data,
            IFamily family,
            Positioning positioning,
            SidePositioning sidePositioning)
        {
            var lonely = new AngleBrick(data, family, BrickType.Lonely, positioning, sidePositioning, data.GetPic);
            // The senior gets a new pair-picture delegate keyed by the data's DravarixId. The
            // junior below reads senior.GetPic, which is why the senior is built first.
            var senior = new AngleBrick(data, family, BrickType.Senior,
                positioning, sidePositioning, Picturing.GenerateGetPicPair(data.DravarixId));
            var junior = new AngleBrick(data, family, BrickType.Junior,
                positioning, sidePositioning, senior.GetPic);
            // Makes the junior the senior's successor, so the two are linked in one direction
            // only, from senior to junior.
            senior.AddSuccessors(junior);
            // Only the senior advertises the pair state; the junior and the lonely brick provide
            // nothing extra.
            senior.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return new TypedTuple<AngleBrick>(lonely, senior, junior);
        }

        /// <summary>
        /// Returns four bricks in the order top lonely, bottom lonely, senior, junior, where the
        /// last two come from GetTopDownPair. The withConnectors argument is not read by this body.
        /// </summary>
        public static TypedTuple<AngleBrick> GetDefaultLonelyAndPairBricks(
            IBaseData data,
            IFamily family,
            bool withConnectors)
        {
            var topLonely = new AngleBrick(data, family, BrickType.Lonely, Positioning.Top, SidePositioning.None, data.GetPic);
            var bottomLonely = new AngleBrick(data, family, BrickType.Lonely, Positioning.Bottom, SidePositioning.None, data.GetPic);
            // Deconstructs the two-element tuple from GetTopDownPair, so the pair keeps the
            // successor link and IsPair state set there.
            var (senior, junior) = GetTopDownPair(data, family);

            return new TypedTuple<AngleBrick>(topLonely, bottomLonely, senior, junior);
        }

        /// <summary>
        /// Two independent lonely bricks, one at the top and one at the bottom, sharing the data's
        /// picture but with no link between them.
        /// </summary>
        public static TypedTuple<AngleBrick> GetTopBottomLonely(
            IBaseData data,
            IFamily family)
        {
            var topLonely = new AngleBrick(data, family, BrickType.Lonely, Positioning.Top, SidePositioning.None, data.GetPic);
            var bottomLonely = new AngleBrick(data, family, BrickType.Lonely, Positioning.Bottom, SidePositioning.None, data.GetPic);

            return new TypedTuple<AngleBrick>(topLonely, bottomLonely);
        }

        /// <summary>
        /// Senior at the top and junior at the bottom, sharing a generated pair picture. The senior
        /// also provides IsPair.
        /// </summary>
        public static TypedTuple<AngleBrick> GetTopDownPair(
            IBaseData data,
            IFamily family)
        {
            var senior = new AngleBrick(data, family, BrickType.Senior, Positioning.Top, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId));
            var junior = new AngleBrick(data, family, BrickType.Junior, Positioning.Bottom, SidePositioning.None, senior.GetPic);
            senior.AddSuccessors(junior);

            senior.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return new TypedTuple<AngleBrick>(senior, junior);
        }
        
        /// <summary>
        /// Overload for callers that already hold identifiers. It uses the internal constructor, so
        /// no family is needed and no new identifier is registered. The linking and IsPair state
        /// match the family-based overload.
        /// </summary>
        public static TypedTuple<AngleBrick> GetTopDownPair(
            IBaseData data,
            IIdentifier seniorIdentifier,
            IIdentifier juniorIdentifier)
        {
            var senior = new AngleBrick(data, BrickType.Senior, Positioning.Top, SidePositioning.None, seniorIdentifier);
            var junior = new AngleBrick(data, BrickType.Junior, Positioning.Bottom, SidePositioning.None, juniorIdentifier);
            senior.AddSuccessors(junior);

            senior.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return new TypedTuple<AngleBrick>(senior, junior);
        }

        /// <summary>
        /// Same pattern as GetTopDownPair, but the senior sits on the first side and the junior on
        /// the second side.
        /// </summary>
        public static TypedTuple<AngleBrick> GetSidePair(IBaseData data, IFamily family)
        {
            var senior = new AngleBrick(data, family, BrickType.Senior, Positioning.FirstSide, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId));
            var junior = new AngleBrick(data, family, BrickType.Junior, Positioning.SecondSide, SidePositioning.None, senior.GetPic);
            senior.AddSuccessors(junior);

            senior.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return new TypedTuple<AngleBrick>(senior, junior);
        }

        /// <summary>
        /// Builds two lonely bricks (top, bottom) plus a top/bottom pair, returned in that order.
        /// Optional profile-side properties add requirements. Unlike GetTopDownPair, no IsPair
        /// state is added to the senior here.
        /// </summary>
        public static TypedTuple<AngleBrick> GetSimpleMainPair(
            IBaseData data,
            IFamily family,
            ProfileSideProperty attachedSideProperty = null,
            ProfileSideProperty owningSideProperty = null)
        {
            var topLonely = new AngleBrick(data, family, BrickType.Lonely, Positioning.Top, SidePositioning.None, data.GetPic);
            var bottomLonely = new AngleBrick(data, family, BrickType.Lonely, Positioning.Bottom, SidePositioning.None, data.GetPic);

            var senior = new AngleBrick(data, family, BrickType.Senior, Positioning.Top, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId));
            var junior = new AngleBrick(data, family, BrickType.Junior, Positioning.Bottom, SidePositioning.None, senior.GetPic);
            senior.AddSuccessors(junior);

            // Each top-positioned brick demands the top attachment requirement and each
            // bottom-positioned brick the bottom one, whether it is lonely or part of the pair.
            if (attachedSideProperty != null)
            {
                topLonely.Demand(attachedSideProperty.OnAttachedAtTop);
                bottomLonely.Demand(attachedSideProperty.OnAttachedAtBottom);
                senior.Demand(attachedSideProperty.OnAttachedAtTop);
                junior.Demand(attachedSideProperty.OnAttachedAtBottom);
            }

            // The owning requirement does not depend on position, so all four bricks get the same
            // one.
            if (owningSideProperty != null)
            {
                topLonely.Demand(owningSideProperty.OnOwningTowardsAttached);
                bottomLonely.Demand(owningSideProperty.OnOwningTowardsAttached);
                senior.Demand(owningSideProperty.OnOwningTowardsAttached);
                junior.Demand(owningSideProperty.OnOwningTowardsAttached);
            }

            return new TypedTuple<AngleBrick>(topLonely, bottomLonely, senior, junior);
        }

        /// <summary>
        /// Side counterpart of GetSimpleMainPair: first-side and second-side lonely bricks plus a
        /// first/second-side pair, returned in the order silentSide, normalSide, senior, junior.
        /// </summary>
        public static TypedTuple<AngleBrick> GetSimpleSidePair(
            IBaseData data,
            IFamily family,
            ProfileSideProperty attachedSideProperty = null,
            ProfileSideProperty owningSideProperty = null)
        {
            var silentSide = new AngleBrick(data, family, BrickType.Lonely, Positioning.FirstSide, SidePositioning.None, data.GetPic);
            var normalSide = new AngleBrick(data, family, BrickType.Lonely, Positioning.SecondSide, SidePositioning.None, data.GetPic);

            var senior = new AngleBrick(data, family, BrickType.Senior, Positioning.FirstSide, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId));
            var junior = new AngleBrick(data, family, BrickType.Junior, Positioning.SecondSide, SidePositioning.None, senior.GetPic);
            senior.AddSuccessors(junior);

            // First-side bricks demand the first-side attachment requirement and second-side
            // bricks the second-side one.
            if (attachedSideProperty != null)
            {
                silentSide.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                normalSide.Demand(attachedSideProperty.OnAttachedAtSecondSide);
                senior.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                junior.Demand(attachedSideProperty.OnAttachedAtSecondSide);
            }

            if (owningSideProperty != null)
            {
                silentSide.Demand(owningSideProperty.OnOwningTowardsAttached);
                normalSide.Demand(owningSideProperty.OnOwningTowardsAttached);
                senior.Demand(owningSideProperty.OnOwningTowardsAttached);
                junior.Demand(owningSideProperty.OnOwningTowardsAttached);
            }

            return new TypedTuple<AngleBrick>(silentSide, normalSide, senior, junior);
        }

        /// <summary>
        /// Builds eight bricks from two data items. Bricks suffixed 0 use data and bricks suffixed
        /// 1 use mirrorData. Each has a top lonely, a bottom lonely, a senior and a junior, and all
        /// four pair bricks share one picture. By default a senior pairs only with the other data
        /// item's junior; allowCross adds same-data pairs too. Results come back as top0, top1,
        /// bottom1, bottom0, senior0, senior1, junior1, junior0.
        /// </summary>
        public static TypedTuple<AngleBrick> GetComplexMainPair(
            IBaseData data,
            IBaseData mirrorData,
            IFamily family,
            ProfileSideProperty attachedSideProperty = null,
            ProfileSideProperty owningSideProperty = null,
            bool allowCross = false)
        {
            var top0 = new AngleBrick(data, family, BrickType.Lonely, Positioning.Top, SidePositioning.None, data.GetPic);
            var top1 = new AngleBrick(mirrorData, family, BrickType.Lonely, Positioning.Top, SidePositioning.None, mirrorData.GetPic);
            var bottom1 = new AngleBrick(mirrorData, family, BrickType.Lonely, Positioning.Bottom, SidePositioning.None, mirrorData.GetPic);
            var bottom0 = new AngleBrick(data, family, BrickType.Lonely, Positioning.Bottom, SidePositioning.None, data.GetPic);
            var senior0 = new AngleBrick(data, family, BrickType.Senior, Positioning.Top, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId));
            // The mirror senior and both juniors reuse senior0's picture delegate, so the whole
            // cross-wired group shows one generated pair picture.
            var senior1 = new AngleBrick(mirrorData, family, BrickType.Senior, Positioning.Top, SidePositioning.None, senior0.GetPic);
            var junior1 = new AngleBrick(mirrorData, family, BrickType.Junior, Positioning.Bottom, SidePositioning.None, senior0.GetPic);
            var junior0 = new AngleBrick(data, family, BrickType.Junior, Positioning.Bottom, SidePositioning.None, senior0.GetPic);

            // Default pairing crosses data items: senior0 (data) leads junior1 (mirrorData), and
            // senior1 leads junior0.
            senior0.AddSuccessors(junior1);
            senior1.AddSuccessors(junior0);

            // With allowCross each senior also gets its same-data junior, so each senior then has
            // two successors.
            if (allowCross)
            {
                senior0.AddSuccessors(junior0);
                senior1.AddSuccessors(junior1);
            }

            if (attachedSideProperty != null)
            {
                top0.Demand(attachedSideProperty.OnAttachedAtTop);
                top1.Demand(attachedSideProperty.OnAttachedAtTop);
                bottom1.Demand(attachedSideProperty.OnAttachedAtBottom);
                bottom0.Demand(attachedSideProperty.OnAttachedAtBottom);
                senior0.Demand(attachedSideProperty.OnAttachedAtTop);
                senior1.Demand(attachedSideProperty.OnAttachedAtTop);
                junior1.Demand(attachedSideProperty.OnAttachedAtBottom);
                junior0.Demand(attachedSideProperty.OnAttachedAtBottom);
            }

            if (owningSideProperty != null)
            {
                // layoutRequirement0 is met by owning at the first side together with Start, or by
                // owning at the second side together with End. layoutRequirement1 swaps the sides.
                // So a brick's expected owning side flips with the connection end.
                var layoutRequirement0 = new OneOfManyRequirement(
                    new AllOfManyRequirement(owningSideProperty.OnOwningAtFirstSide, SteelConnectionProperties.Start),
                    new AllOfManyRequirement(owningSideProperty.OnOwningAtSecondSide, SteelConnectionProperties.End));

                var layoutRequirement1 = new OneOfManyRequirement(
                    new AllOfManyRequirement(owningSideProperty.OnOwningAtSecondSide, SteelConnectionProperties.Start),
                    new AllOfManyRequirement(owningSideProperty.OnOwningAtFirstSide, SteelConnectionProperties.End));

                // Each brick hands both the towards-attached requirement and its layout
                // requirement to DemandOneOf. top0, bottom1, senior0 and junior1 take layout 0,
                // and the other four take layout 1. This matches the firstSide/secondSide split
                // below.
                top0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement0);
                top1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement1);
                bottom1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement0);
                bottom0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement1);
                senior0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement0);
                senior1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement1);
                junior1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement0);
                junior0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, layoutRequirement1);
            }

            // Alignment follows the connection end. For example, at Start a firstSide brick must
            // be FirstSideAligned, and at End the same brick must be SecondSideAligned. secondSide
            // is the mirror image.
            var firstSide = new OneOfManyRequirement(
                new AllOfManyRequirement(SteelConnectionProperties.FirstSideAligned, SteelConnectionProperties.Start),
                new AllOfManyRequirement(SteelConnectionProperties.SecondSideAligned, SteelConnectionProperties.End));

            var secondSide = new OneOfManyRequirement(
                new AllOfManyRequirement(SteelConnectionProperties.SecondSideAligned, SteelConnectionProperties.Start),
                new AllOfManyRequirement(SteelConnectionProperties.FirstSideAligned, SteelConnectionProperties.End));

            // A data brick at the top and a mirror brick at the bottom share firstSide. The
            // opposite combinations share secondSide. So at a given end, top0 and bottom0 always
            // need opposite alignments.
            top0.Demand(firstSide);
            top1.Demand(secondSide);
            bottom1.Demand(firstSide);
            bottom0.Demand(secondSide);
            senior0.Demand(firstSide);
            senior1.Demand(secondSide);
            junior1.Demand(firstSide);
            junior0.Demand(secondSide);

            return new TypedTuple<AngleBrick>(top0, top1, bottom1, bottom0, senior0, senior1, junior1, junior0);
        }

        /// <summary>
        /// Side counterpart of GetComplexMainPair, with the same eight-brick layout, cross-wired
        /// successors and allowCross option. Here the requirements depend only on first or second
        /// side, not on data item or connection end. Results come back as side0, side1,
        /// normalSide1, normalSide0, senior0, senior1, normalJunior1, normalJunior0.
        /// </summary>
        public static TypedTuple<AngleBrick> GetComplexSidePair(
            IBaseData data,
            IBaseData mirrorData,
            IFamily family,
            ProfileSideProperty attachedSideProperty = null,
            ProfileSideProperty owningSideProperty = null,
            bool allowCross = false)
        {
            var side0 = new AngleBrick(data, family, BrickType.Lonely, Positioning.FirstSide, SidePositioning.None, data.GetPic);
            var side1 = new AngleBrick(mirrorData, family, BrickType.Lonely, Positioning.FirstSide, SidePositioning.None, mirrorData.GetPic);
            var normalSide1 = new AngleBrick(mirrorData, family, BrickType.Lonely, Positioning.SecondSide, SidePositioning.None, mirrorData.GetPic);
            var normalSide0 = new AngleBrick(data, family, BrickType.Lonely, Positioning.SecondSide, SidePositioning.None, data.GetPic);
            var senior0 = new AngleBrick(data, family, BrickType.Senior, Positioning.FirstSide, SidePositioning.None, Picturing.GenerateGetPicPair(data.DravarixId));
            var senior1 = new AngleBrick(mirrorData, family, BrickType.Senior, Positioning.FirstSide, SidePositioning.None, senior0.GetPic);
            var normalJunior1 = new AngleBrick(mirrorData, family, BrickType.Junior, Positioning.SecondSide, SidePositioning.None, senior0.GetPic);
            var normalJunior0 = new AngleBrick(data, family, BrickType.Junior, Positioning.SecondSide, SidePositioning.None, senior0.GetPic);

            // As in the main variant, a senior from one data item leads the other data item's
            // junior unless allowCross also adds the same-data link.
            senior0.AddSuccessors(normalJunior1);
            senior1.AddSuccessors(normalJunior0);

            if (allowCross)
            {
                senior0.AddSuccessors(normalJunior0);
                senior1.AddSuccessors(normalJunior1);
            }

            if (attachedSideProperty != null)
            {
                side0.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                side1.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                normalSide1.Demand(attachedSideProperty.OnAttachedAtSecondSide);
                normalSide0.Demand(attachedSideProperty.OnAttachedAtSecondSide);
                senior0.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                senior1.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                normalJunior1.Demand(attachedSideProperty.OnAttachedAtSecondSide);
                normalJunior0.Demand(attachedSideProperty.OnAttachedAtSecondSide);
            }

            if (owningSideProperty != null)
            {
                // The owning alternative is fixed by position: first-side bricks may own at the
                // first side, and second-side bricks at the second side.
                side0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                side1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                normalSide1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
                normalSide0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
                senior0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                senior1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtFirstSide);
                normalJunior1.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
                normalJunior0.DemandOneOf(owningSideProperty.OnOwningTowardsAttached, owningSideProperty.OnOwningAtSecondSide);
            }

            // Alignment here is a plain requirement with no Start/End choice. First-side bricks
            // always need FirstSideAligned and second-side bricks SecondSideAligned.
            side0.Demand(SteelConnectionProperties.FirstSideAligned);
            side1.Demand(SteelConnectionProperties.FirstSideAligned);
            normalSide1.Demand(SteelConnectionProperties.SecondSideAligned);
            normalSide0.Demand(SteelConnectionProperties.SecondSideAligned);
            senior0.Demand(SteelConnectionProperties.FirstSideAligned);
            senior1.Demand(SteelConnectionProperties.FirstSideAligned);
            normalJunior1.Demand(SteelConnectionProperties.SecondSideAligned);
            normalJunior0.Demand(SteelConnectionProperties.SecondSideAligned);

            return new TypedTuple<AngleBrick>(side0, side1, normalSide1, normalSide0, senior0, senior1, normalJunior1, normalJunior0);
        }
        
        /// <summary>
        /// Four bricks of types First to Forth at Top, Bottom, FirstSide and SecondSide, all
        /// sharing one picture from GenerateGetPicQuattro. Each is linked to the next, giving a
        /// chain first→second→third→forth. No provided state is added.
        /// </summary>
        public static TypedTuple<AngleBrick> GetQuattroFoundation(IBaseData data, IFamily family)
        {
            var first = new AngleBrick(data, family, BrickType.First, Positioning.Top, SidePositioning.None, Picturing.GenerateGetPicQuattro(data.DravarixId));
            // The later bricks read first.GetPic, so first must be constructed before them.
            var second = new AngleBrick(data, family, BrickType.Second, Positioning.Bottom, SidePositioning.None, first.GetPic);
            var third = new AngleBrick(data, family, BrickType.Third, Positioning.FirstSide, SidePositioning.None, first.GetPic);
            var forth = new AngleBrick(data, family, BrickType.Forth, Positioning.SecondSide, SidePositioning.None, first.GetPic);
            first.AddSuccessors(second);
            second.AddSuccessors(third);
            third.AddSuccessors(forth);
            return new TypedTuple<AngleBrick>(first, second, third, forth);
        }
    }

    /// <summary>
    /// Angle brick that, besides what RegularSteelBrick keeps, stores its SidePositioning. The base
    /// constructor receives only the positioning.
    /// </summary>
    public class AngleBrick : RegularSteelBrick
    {
        /// <summary>
        /// Public path: registers a new identifier through AddIdentifier inside the
        /// base-constructor call, before the base constructor runs and before Side is set.
        /// </summary>
        public AngleBrick(IBaseData data,
            IFamily family,
            BrickType brickType,
            Positioning positioning,
            SidePositioning side,
            Func<Image> getPic)
            : base(data, AddIdentifier(data, family, brickType, positioning, side, getPic), brickType, positioning)
        {
            Side = side;
        }

        /// <summary>
        /// Internal path for callers that already own an identifier. Nothing is registered, and
        /// family and picture are not involved.
        /// </summary>
        internal AngleBrick(
            IBaseData data,
            BrickType brickType,
            Positioning positioning,
            SidePositioning side,
            IIdentifier identifier)
            : base(data, identifier, brickType, positioning)
        {
            Side = side;
        }

        /// <summary>
        /// Builds the id from the brick type's id extension, an underscore, and the positioning and
        /// side shortcuts, concatenated with no separator. For example, extension X, positioning
        /// shortcut P and side shortcut S give "X_PS". The caption is the data caption followed by
        /// the angle caption in parentheses.
        /// </summary>
        private static Identification.IIdentifier AddIdentifier(IBaseData data,
            IFamily family,
            BrickType brickType,
            Positioning positioning,
            SidePositioning side,
            Func<Image> getPic) =>
            Identification.Identification.AddIdentifier(data, family,
                brickType.ToIdExtension() + "_" + positioning.GetShortcut() + side.GetShortcut(),
                data.Caption + " (" + positioning.GetAngleCaption(side) + ")", getPic);

        /// <summary>
        /// Side given at construction and never changed afterwards. All factory methods above pass
        /// SidePositioning.None except GetTuple, which forwards the caller's value.
        /// </summary>
        public SidePositioning Side { get; }
    }
}
