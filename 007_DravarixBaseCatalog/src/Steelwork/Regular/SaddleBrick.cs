/*
 * Creates saddle bricks, one per requested positioning, and attaches demands that depend on which
 * side of the profile each brick sits on. Each public factory method only picks a fixed set of
 * positionings and forwards every option to GetFor, which builds the bricks and hands them to
 * AssignDemands before returning them. AssignDemands groups bricks by side (top, bottom, first
 * side, second side), counting an edge positioning and its centered counterpart as the same side.
 * It adds width, depth, connector-forbid, side-property and present-property demands to each
 * group. SaddleBrick itself only adds a caption naming its positioning on top of the regular-brick
 * setup.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using System.Linq;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Steelwork.Regular
{
    /// <summary>
    /// All options have defaults, so a caller passing only data and family gets bricks with the
    /// Regular demand from the base class and no side-specific demands.
    /// </summary>
    public static class SaddleBrickFactory
    {
        /// <summary>
        /// The returned tuple keeps the order of positions. presentProperties is a params array, so
        /// callers may list any number of extra demands after the named options.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetFor(IBaseData data, IFamily family, Positioning[] positions, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            // Every brick is built from the same data and family; only the positioning, and with
            // it the id extension and caption, differs.
            var bricks = new TypedTuple<SaddleBrick>(positions.Select(p => new SaddleBrick(data, family, p)).ToArray());
            // Adds the side-dependent demands to the bricks just built, before the tuple is
            // returned.
            AssignDemands(bricks.ToArray(), attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
            return bricks;
        }
        /// <summary>
        /// Edge (non-centered) positionings on all four sides, in the order top, bottom, first
        /// side, second side.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForAllSides(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.Top, Positioning.Bottom, Positioning.FirstSide, Positioning.SecondSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        /// <summary>
        /// Top only; GetForTopBottom, GetForFirst, GetForFirstSecond and GetForTopFirst below
        /// follow the same pattern with other edge sets.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForTop(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.Top }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForTopBottom(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.Top, Positioning.Bottom }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForFirst(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.FirstSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForFirstSecond(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.FirstSide, Positioning.SecondSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        /// <summary>
        /// Mixes sides, so one call yields a top brick and a first-side brick that get different
        /// demands from the same arguments (see the width/depth swap in AssignDemands).
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForTopFirst(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.Top, Positioning.FirstSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        /// <summary>
        /// Centered counterparts of GetForAllSides; AssignDemands groups CenterTop with Top,
        /// CenterFirstSide with FirstSide and so on, so the same arguments give the same kinds of
        /// demands as the edge variants.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForAllCenters(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterTop, Positioning.CenterBottom, Positioning.CenterFirstSide, Positioning.CenterSecondSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        /// <summary>
        /// CenterNA and CenterNB (next method) are not among the values AssignDemands groups by, so
        /// the demands these bricks receive depend on how IsPartlyIn treats them.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForNaCentered(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterNA }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForNbCentered(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterNB }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        /// <summary>
        /// The remaining Centered methods mirror GetForTop, GetForFirst, GetForTopBottom,
        /// GetForTopFirst and GetForFirstSecond, using Center* positionings.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForTopCentered(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterTop }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForFirstCentered(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterFirstSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForTopBottomCentered(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterTop, Positioning.CenterBottom }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForTopFirstCentered(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterTop, Positioning.CenterFirstSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        public static TypedTuple<SaddleBrick> GetForFirstSecondCentered(IBaseData data, IFamily family, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            return GetFor(data, family, new Positioning[] { Positioning.CenterFirstSide, Positioning.CenterSecondSide }, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }
        /// <summary>
        /// The defaults here repeat those of the public methods, which always pass every argument
        /// explicitly.
        /// </summary>
        private static void AssignDemands(SaddleBrick[] bricks, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            // Each group takes the bricks whose positioning partly matches the side's edge or
            // centered value. The four queries run independently over the full input, so grouping
            // one side does not remove bricks from the others.
            var topBricks = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.Top, Positioning.CenterTop)).ToArray();
            var bottomBricks = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.Bottom, Positioning.CenterBottom)).ToArray();
            var firstBricks = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.FirstSide, Positioning.CenterFirstSide)).ToArray();
            var secondBricks = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.SecondSide, Positioning.CenterSecondSide)).ToArray();
            // Top and bottom bricks take attachedWidth as the attached Width and attachedDepth as
            // Depth; first- and second-side bricks take them crosswise. Example: attachedWidth 100
            // and attachedDepth 60 with GetForTopFirst give the top brick Width 100 and Depth 60,
            // but give the first-side brick Depth 100 and Width 60.
            if (attachedWidth.HasValue)
            {
                if(topBricks!=null)topBricks.Demand(AttachedProperties.Width.RequireValue(attachedWidth.Value));
                if(bottomBricks!=null)bottomBricks.Demand(AttachedProperties.Width.RequireValue(attachedWidth.Value));
                // Side bricks turn attachedWidth into a Depth requirement; this swap is
                // intentional and matches the one for attachedDepth below.
                if(firstBricks!=null)firstBricks.Demand(AttachedProperties.Depth.RequireValue(attachedWidth.Value));
                if(secondBricks!=null)secondBricks.Demand(AttachedProperties.Depth.RequireValue(attachedWidth.Value));
            }
            if (attachedDepth.HasValue)
            {
                if(topBricks!=null)topBricks.Demand(AttachedProperties.Depth.RequireValue(attachedDepth.Value));
                if(bottomBricks!=null)bottomBricks.Demand(AttachedProperties.Depth.RequireValue(attachedDepth.Value));
                // Side bricks turn attachedDepth into a Width requirement.
                if(firstBricks!=null)firstBricks.Demand(AttachedProperties.Width.RequireValue(attachedDepth.Value));
                if(secondBricks!=null)secondBricks.Demand(AttachedProperties.Width.RequireValue(attachedDepth.Value));
            }
            // Each group forbids only the upward connector of its own side; connectors of other
            // sides are left untouched.
            if (forbidOnUpSide)
            {
                if(topBricks!=null)topBricks.Demand(CentralConnectorProperties.TopUpwards.Forbid);
                if(bottomBricks!=null)bottomBricks.Demand(CentralConnectorProperties.BottomUpwards.Forbid);
                if(firstBricks!=null)firstBricks.Demand(CentralConnectorProperties.FirstSideUpwards.Forbid);
                if(secondBricks!=null)secondBricks.Demand(CentralConnectorProperties.SecondSideUpwards.Forbid);
            }
            // The same per-side mapping, applied to the downward connectors.
            if (forbidOnDownSide)
            {
                if(topBricks!=null)topBricks.Demand(CentralConnectorProperties.TopDownwards.Forbid);
                if(bottomBricks!=null)bottomBricks.Demand(CentralConnectorProperties.BottomDownwards.Forbid);
                if(firstBricks!=null)firstBricks.Demand(CentralConnectorProperties.FirstSideDownwards.Forbid);
                if(secondBricks!=null)secondBricks.Demand(CentralConnectorProperties.SecondSideDownwards.Forbid);
            }
            // The side property supplies a separate demand per side, and each group receives the
            // one named for its own side.
            if (attachedSideProperty!=null)
            {
                if(topBricks!=null)topBricks.Demand(attachedSideProperty.OnAttachedAtTop);
                if(bottomBricks!=null)bottomBricks.Demand(attachedSideProperty.OnAttachedAtBottom);
                if(firstBricks!=null)firstBricks.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                if(secondBricks!=null)secondBricks.Demand(attachedSideProperty.OnAttachedAtSecondSide);
            }
            // Present properties do not depend on the side: each one is demanded by every group,
            // so with GetForAllSides and two properties, each of the four groups gets both.
            foreach (var item in presentProperties)
            {
                if(topBricks!=null)topBricks.Demand(item);
                if(bottomBricks!=null)bottomBricks.Demand(item);
                if(firstBricks!=null)firstBricks.Demand(item);
                if(secondBricks!=null)secondBricks.Demand(item);
            }
        }
    }
    /// <summary>
    /// Adds to RegularSteelBrick only a fixed Lonely type, an id extension from the positioning,
    /// and a caption that includes the positioning.
    /// </summary>
    public class SaddleBrick : RegularSteelBrick
    {
        /// <summary>
        /// The caption is data.Caption, or family.Caption when that is null, followed by the
        /// positioning caption in parentheses. Bricks from one factory call therefore differ in
        /// caption only by that suffix.
        /// </summary>
        public SaddleBrick(IBaseData data, IFamily family, Positioning positioning)
            : base(data, family, BrickType.Lonely, positioning, idExtension: PositioningExtensions.ToExtension(positioning), caption: (data.Caption ?? family.Caption) + " (" + positioning.GetCaption() + ")")
        { }
    }
}
