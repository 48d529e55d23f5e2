/*
 * Builds saddle connector bricks for chosen positions around a profile and attaches selection
 * demands to them. Every public factory method fixes a position list and hands it to GetFor.
 * GetFor creates one SaddleBrick per position, in list order, and wraps them in a TypedTuple.
 * AssignDemands then sorts the bricks into four groups by position (top, bottom, first side and
 * second side) and gives each group the demands that match its orientation. The optional arguments
 * run through every overload unchanged, so a new preset needs only its own position array.
 */
using System;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Costing;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Regular
{
    /// <summary>
    /// Static factory with one preset per common position set; each preset differs from the others
    /// only in the Positioning array it passes on.
    /// </summary>
    public static class SaddleBrickFactory
    {
        /// <summary>
        /// Bricks appear in the tuple in the same order as positions, and each brick gets the same
        /// idExtension. An empty positions array yields an empty tuple, and AssignDemands then has
        /// nothing to act on.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetFor(IBaseData data, IFamily family, Positioning[] positions, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            // idExtension defaults to an empty string here, so the SaddleBrick constructor always
            // receives a non-null extension from this path.
            var tuple = new TypedTuple<SaddleBrick>(positions.Select(p => new SaddleBrick(data, family, p, idExtension)).ToArray());
            // Demands are attached after construction and work on the bricks reached through
            // tuple.ToArray(). Nothing about demands is passed to the constructor.
            tuple.ToArray().AssignDemands(attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
            return tuple;
        }

        /// <summary>
        /// Uses the four outer faces: Top, Bottom, FirstSide and SecondSide. For example, with
        /// attachedWidth 200, the Top and Bottom bricks demand Width 200 and both side bricks
        /// demand Depth 200.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForAllSides(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.Top, Positioning.Bottom, Positioning.FirstSide, Positioning.SecondSide };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        public static TypedTuple<SaddleBrick> GetForTop(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.Top };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        public static TypedTuple<SaddleBrick> GetForTopBottom(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.Top, Positioning.Bottom };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        /// <summary>
        /// Uses the centred variants of all four faces. AssignDemands groups them with their outer
        /// counterparts, so they receive the same demands.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForAllCenters(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileTop, Positioning.CenterProfileBottom, Positioning.CenterProfileFirstSide, Positioning.CenterProfileSecondSide };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        /// <summary>
        /// CenterProfileNa and CenterProfileNb (the next preset) are passed as they are. Whether
        /// they receive any demands depends on how IsPartlyIn matches them against the four face
        /// groups.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForNaCentered(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileNa };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        public static TypedTuple<SaddleBrick> GetForNbCentered(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileNb };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        public static TypedTuple<SaddleBrick> GetForTopCentered(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileTop };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        public static TypedTuple<SaddleBrick> GetForFirstCentered(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileFirstSide };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        /// <summary>
        /// The remaining presets are centred subsets of the four faces. Each brick gets the demands
        /// of its own face group.
        /// </summary>
        public static TypedTuple<SaddleBrick> GetForTopBottomCentered(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileTop, Positioning.CenterProfileBottom };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        public static TypedTuple<SaddleBrick> GetForTopFirstCentered(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileTop, Positioning.CenterProfileFirstSide };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        public static TypedTuple<SaddleBrick> GetForFirstSecondCentered(IBaseData data, IFamily family, string idExtension = "", double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            var positions = new[] { Positioning.CenterProfileFirstSide, Positioning.CenterProfileSecondSide };
            return GetFor(data, family, positions, idExtension, attachedWidth, attachedDepth, forbidOnUpSide, forbidOnDownSide, attachedSideProperty, presentProperties);
        }

        /// <summary>
        /// The demand blocks run in a fixed order: width, depth, upward ban, downward ban, side
        /// property, then the extra properties. Each block runs only if its argument is set, so
        /// calling it with all defaults and no presentProperties adds no demands.
        /// </summary>
        private static void AssignDemands(this SaddleBrick[] bricks, double? attachedWidth = null, double? attachedDepth = null, bool forbidOnUpSide = false, bool forbidOnDownSide = false, ProfileSideProperty attachedSideProperty = null, params IPresentProperty[] presentProperties)
        {
            // Each group takes a face's outer and centred positions together. "horizontals" holds
            // the top-placed bricks and "verticals" holds the bottom-placed ones.
            var horizontals = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.Top, Positioning.CenterProfileTop)).ToArray();
            var verticals = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.Bottom, Positioning.CenterProfileBottom)).ToArray();
            // "Xs" holds the first-side bricks and "YawXs" holds the second-side bricks. These are
            // the side faces whose attached dimensions are swapped below.
            var Xs = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.FirstSide, Positioning.CenterProfileFirstSide)).ToArray();
            var YawXs = bricks.Where(p => p.Positioning.IsPartlyIn(Positioning.SecondSide, Positioning.CenterProfileSecondSide)).ToArray();
            // The attached width becomes a Width requirement on top and bottom bricks. On side
            // bricks it becomes a Depth requirement, because a side face sees the attached member
            // turned.
            if (attachedWidth != null) 
            {
                horizontals?.Demand(AttachedProperties.Width.RequireValue(attachedWidth.Value));
                verticals?.Demand(AttachedProperties.Width.RequireValue(attachedWidth.Value));
                // Side bricks turn the width into AttachedProperties.Depth.
                Xs?.Demand(AttachedProperties.Depth.RequireValue(attachedWidth.Value));
                YawXs?.Demand(AttachedProperties.Depth.RequireValue(attachedWidth.Value));
            }
            // This mirrors the width block: depth becomes Depth on top and bottom bricks and Width
            // on side bricks. For example, attachedDepth 80 gives Depth 80 at Top and Width 80 at
            // FirstSide.
            if (attachedDepth != null)
            {
                horizontals?.Demand(AttachedProperties.Depth.RequireValue(attachedDepth.Value));
                verticals?.Demand(AttachedProperties.Depth.RequireValue(attachedDepth.Value));
                Xs?.Demand(AttachedProperties.Width.RequireValue(attachedDepth.Value));
                YawXs?.Demand(AttachedProperties.Width.RequireValue(attachedDepth.Value));
            }
            // Each face has its own upward connector property, so the ban is applied face by face
            // rather than as one shared property.
            if (forbidOnUpSide)
            {
                horizontals?.Demand(CentralConnectorProperties.TopUpwards.Forbid);
                verticals?.Demand(CentralConnectorProperties.BottomUpwards.Forbid);
                Xs?.Demand(CentralConnectorProperties.FirstSideUpwards.Forbid);
                YawXs?.Demand(CentralConnectorProperties.SecondSideUpwards.Forbid);
            }
            // The downward ban follows the same per-face mapping as the upward ban.
            if (forbidOnDownSide)
            {
                horizontals?.Demand(CentralConnectorProperties.TopDownwards.Forbid);
                verticals?.Demand(CentralConnectorProperties.BottomDownwards.Forbid);
                Xs?.Demand(CentralConnectorProperties.FirstSideDownwards.Forbid);
                YawXs?.Demand(CentralConnectorProperties.SecondSideDownwards.Forbid);
            }
            // The single side property supplies a separate demand for each face through its
            // OnAttachedAt… members.
            if (attachedSideProperty != null)
            {
                horizontals?.Demand(attachedSideProperty.OnAttachedAtTop);
                verticals?.Demand(attachedSideProperty.OnAttachedAtBottom);
                Xs?.Demand(attachedSideProperty.OnAttachedAtFirstSide);
                YawXs?.Demand(attachedSideProperty.OnAttachedAtSecondSide);
            }
            // Extra properties are added unchanged to every group, after all other demands. An
            // empty params array adds nothing.
            foreach (var state in presentProperties)
            {
                horizontals?.Demand(state);
                verticals?.Demand(state);
                Xs?.Demand(state);
                YawXs?.Demand(state);
            }
        }
    }

    /// <summary>
    /// A regular steel connector brick for a single position, always with SubPositioning.Single.
    /// </summary>
    public class SaddleBrick : RegularSteelBrick
    {
        /// <summary>
        /// The id extension comes from positioning.ToExtension(additionalExtension). The caption is
        /// data.Caption, or family.Caption if that is null, followed by the position caption in
        /// parentheses, for example "&lt;caption&gt; (&lt;position caption&gt;)".
        /// </summary>
        public SaddleBrick(IBaseData data, IFamily family, Positioning positioning, string additionalExtension = null) :
            base(data, family, BrickType.Connector, positioning, SubPositioning.Single, positioning.ToExtension(additionalExtension),
                (data.Caption ?? family.Caption) + " (" + positioning.GetCaption() + ")")
        {
        }
    }
}
