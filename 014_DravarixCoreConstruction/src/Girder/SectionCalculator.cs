/*
 * Computes where a girder section should start and end, and which profile blueprint it needs, from
 * the connection points at its ends and the points it crosses in between. GetStartAndEnd places
 * the ends from the end connections. It then either takes bracing geometry or realigns the section
 * at a cross point, extends each movable end past the in-between points, and applies per-end cut
 * modes, length distribution and grid snapping, in that order. The blueprint methods pick a
 * required sub-profile from the master joint or from the start, end and interior points, falling
 * back to the profile's default blueprint. All methods are static and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Debugging;
using Dravarix.Core.Arrangement;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.Geometry;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Construction.PipeSupport;
using Dravarix.Core.Construction.Refactoring;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Guiding;
using Dravarix.Core.Guiding.Boundary;
using Dravarix.Core.Guiding.Boundary.Collecting;
using Dravarix.Core.Listing.Managing;
using Dravarix.Core.Project;
using Dravarix.Core.Construction.Generation;
using Dravarix.Base.Catalog.Steelwork.Bracing;
using Dravarix.Base.Catalog.Yard;
using Dravarix.Base.Graphic2D;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Core.Elements.Markers.Cols;
using Dravarix.Base.Catalog.Centreline;
using Dravarix.Core.Construction.Axial;
using Dravarix.Base.Utils;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Core.Construction.Girder
{
    internal static class SectionCalculator
    {
        /// <summary>
        /// Returns a two-element array of start and end. Tolerances such as 0.1 are in the
        /// section's length units, which the comment below treats as 10 cm. inBetweenPoints is
        /// enumerated once into an array, so it must not be null.
        /// </summary>
        public static IPosition[] GetStartAndEnd(IAddinSectionElement section, IConnectionData startData,
            IConnectionData endData, IEnumerable<ISynchronizable> inBetweenPoints)
        {
            var startNeutralPoint = section.GetNeutralStart();
            var startDirection = section.Direction;
            var startRequired = startData?.PositionOnOwning ?? section.GetNeutralStart();
            // p is the neutral start moved along the section direction toward the start
            // connection's position on its owning member; without start data the target is the
            // neutral start itself.
            var p = startNeutralPoint.OffsetUntil(startDirection, startRequired);

            var endNeutralPoint = section.GetNeutralEnd();
            var endDirection = section.Direction;
            var endRequired = endData?.PositionOnOwning ?? section.GetNeutralEnd();
            var q = endNeutralPoint.OffsetUntil(endDirection, endRequired);

            var u = p.AsUnboundedLine(q);
            // maxLength is the net length before any cross-point trimming, with missing cutbacks
            // counted as zero; the DistributeOnly step later grows the section back toward it.
            var maxLength = p.Distance(q)
                            - (startData?.Cutback ?? 0.0)
                            - (endData?.Cutback ?? 0.0);

            // An end without connection data uses the fallback cut setting, so later steps read
            // CutMode, MinExtend and GridWidth without a null check.
            var startSetting = startData?.BuildPackage.CutSetting ?? CutProvider.FallbackSetting;
            var endSetting = endData?.BuildPackage.CutSetting ?? CutProvider.FallbackSetting;
            var array = inBetweenPoints.ToArray();

            bool isStartMovable;
            bool isEndMovable;
            IDirection direction;
            IDirection oppDir;
            bool anyValues;

            // When both ends are bracing connections, bracing geometry around the section's centre
            // replaces p and q, and the cross-point realignment is skipped.
            if (BracingTools.IsBracing(startData) && BracingTools.IsBracing(endData))
            {
                var angle = BracingTools.GetValidStartAngleByPreferedStartAngle(startData.Angle,
                    startData, endData);
                var length = BracingTools.GetValidLength(section.Length, startData, endData);
                var points = BracingTools.GetStartAndEndOfBracingSection(
                    startData, endData, section.AsBoundedCenterline().GetCenter(), angle, length);
                p = points[0];
                q = points[1];
                u = p.AsUnboundedLine(q);
            }
            else
            {
                // align section to cross point, if profile moving of airy points is not possible
                foreach (var point in array
                             .OfType<IConnectionPoint>()
                             .Select(cp => cp.Data)
                             .Where(d => d.Side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.End)))
                    if (point.HasAsAttached(section))
                    {
                        // Only the first in-between connection point on a start or end side that
                        // has this section attached is considered; delta is its package gap minus
                        // its touch gap.
                        var crossPackageGap = point.CrossPackageGap;
                        var crossGap = point.CrossTouchGap;
                        var delta = crossPackageGap - crossGap;

                        // restrict relocation to 10cm
                        if (Math.Abs(delta) <= 0.1)
                        {
                            // shift section towards owning plane normal by delta
                            u = u.Start.Offset(point.OwningPlaneNormal, delta).AsUnboundedLine(u.Direction);
                        }

                        // The loop stops at the first attached point even when delta exceeds the
                        // limit and no shift is made.
                        break;
                    }

                // align to discretization line, but not if in cross point is aligned
                if (u.Distance(p) > 0.1)
                {
                    // Both ends are projected onto the shifted line so that p, q and u describe
                    // the same line again.
                    p = u.NearestPointTo(p);
                    q = u.NearestPointTo(q);
                    u = p.AsUnboundedLine(q);
                }
            }

            // Ends without connection data count as movable. Each later step that settles an end
            // clears its flag, so the steps after it leave that end alone.
            isStartMovable = startData?.IsMovable ?? true;
            isEndMovable = endData?.IsMovable ?? true;
            direction = p.AsDirectionTo(q);
            oppDir = direction.Opposite();
            // imax tracks the point furthest toward the start (along oppDir) that the start must
            // reach, and imin does the same toward the end. Each is seeded with the opposite end,
            // so any extension point on the section replaces it.
            IPosition imax = q;
            IPosition imin = p;
            anyValues = false;
            foreach (var crossPoint in array)
            {
                anyValues = true;
                if (isStartMovable)
                {
                    IPosition extensionEnd = null;
                    if (crossPoint is IConnectionPoint inBetweenCrossPoint)
                    {
                        // A crossed connection point requires the section to run past its position
                        // by the point's extent toward the start plus the start setting's minimum
                        // extension.
                        extensionEnd = inBetweenCrossPoint.Data.PositionOnOwning.Offset(oppDir,
                            inBetweenCrossPoint.Data.GetExtendTowards(oppDir) + startSetting.MinExtend);
                    }
                    else if (crossPoint is IPipeSupport inBetweenPipeSupport)
                    {
                        // A pipe support needs half its base width plus the minimum extension
                        // beyond its aid position; for example, width 0.3 and MinExtend 0.05 give
                        // 0.2.
                        extensionEnd = inBetweenPipeSupport.Data.AidPosition.Offset(oppDir,
                            0.5 * inBetweenPipeSupport.Data.WidthOnBase + startSetting.MinExtend);
                    }

                    // The candidate replaces imax only when it lies further along oppDir; elements
                    // of other types leave extensionEnd null and are ignored.
                    if (extensionEnd != null)
                        if (imax.DirectedDistance(oppDir, extensionEnd) > 0.0)
                            imax = extensionEnd;
                }

                // The end bound is collected the same way, using direction and the end setting.
                if (isEndMovable)
                {
                    IPosition extensionEnd = null;
                    if (crossPoint is IConnectionPoint inBetweenCrossPoint)
                    {
                        extensionEnd = inBetweenCrossPoint.Data.PositionOnOwning.Offset(direction,
                            inBetweenCrossPoint.Data.GetExtendTowards(direction) + endSetting.MinExtend);
                    }
                    else if (crossPoint is IPipeSupport inBetweenPipeSupport)
                    {
                        extensionEnd = inBetweenPipeSupport.Data.AidPosition.Offset(direction,
                            0.5 * inBetweenPipeSupport.Data.WidthOnBase + endSetting.MinExtend);
                    }

                    if (extensionEnd != null)
                        if (imin.DirectedDistance(direction, extensionEnd) > 0.0)
                            imin = extensionEnd;
                }
            }

            // With no in-between points the bounds are the current ends, so the cut step below
            // only projects them onto u.
            if (!anyValues)
            {
                imax = p;
                imin = q;
            }

            if (isStartMovable)
                switch (startSetting.CutMode)
                {
                    // FixedExtended only lengthens: p moves to imax when imax lies beyond it
                    // toward the start and stays otherwise; either way the start is then fixed.
                    case CutMode.FixedExtended:
                        if (p.DirectedDistance(oppDir, imax) > 0.0)
                            p = u.NearestPointTo(imax);

                        isStartMovable = false;
                        break;
                    // RelativeFixed always takes the required start, trimming or extending, and
                    // fixes it.
                    case CutMode.RelativeFixed:
                        p = u.NearestPointTo(imax);
                        isStartMovable = false;
                        break;
                    // Cut, CutAndDistribute, DistributeOnly and every other mode, Distribute
                    // included, snap p to the required start but keep it movable for the steps
                    // below.
                    case CutMode.Cut:
                    case CutMode.CutAndDistribute:
                    case CutMode.DistributeOnly:
                    default:
                        p = u.NearestPointTo(imax);
                        break;
                }

            // The end follows the same rules with imin and direction.
            if (isEndMovable)
                switch (endSetting.CutMode)
                {
                    case CutMode.FixedExtended:
                        if (q.DirectedDistance(direction, imin) > 0.0)
                            q = u.NearestPointTo(imin);

                        isEndMovable = false;
                        break;
                    case CutMode.RelativeFixed:
                        q = u.NearestPointTo(imin);
                        isEndMovable = false;
                        break;
                    case CutMode.Cut:
                    case CutMode.DistributeOnly:
                    case CutMode.CutAndDistribute:
                    default:
                        q = u.NearestPointTo(imin);
                        break;
                }

            // newLength is not recomputed after the distribute steps, because any step that moves
            // an end also fixes both ends.
            var newLength = p.Distance(q)
                            - (startData?.Cutback ?? 0.0)
                            - (endData?.Cutback ?? 0.0);
            // The step runs if any still-movable end asks for Distribute; the growth then applies
            // to every still-movable end, whatever its own mode.
            if (isStartMovable && startSetting.CutMode == CutMode.Distribute ||
                isEndMovable && endSetting.CutMode == CutMode.Distribute)
            {
                // The step runs only when an aim length is available; useBlueprint decides whether
                // the aim is compared with the raw distance or with the length net of cutbacks.
                if (ConsoleUtils.TryGetAimLengthOrZero(section,
                        out var aimedLength,
                        out var useBlueprint))
                {
                    var delta = aimedLength - (useBlueprint ? p.Distance(q) : newLength);
                    // Example: aimedLength 6.0, newLength 5.0, both ends movable, so delta 1.0 is
                    // halved and each end moves 0.5 outward. A section already at or above its aim
                    // is left as it is and stays movable.
                    if (delta > 0.0)
                    {
                        if (isStartMovable && isEndMovable)
                            delta *= 0.5;

                        if (isStartMovable)
                            p = p.Offset(oppDir, delta);

                        if (isEndMovable)
                            q = q.Offset(direction, delta);

                        isStartMovable = false;
                        isEndMovable = false;
                    }
                }
            }

            if ((isStartMovable && startSetting.CutMode == CutMode.DistributeOnly) ||
                (isEndMovable && endSetting.CutMode == CutMode.DistributeOnly))
            {
                // undef is how much the cross-point trimming removed from maxLength; for example,
                // maxLength 6.0 and newLength 5.2 give 0.8, or 0.4 per end when both ends move.
                // Ends are only extended, never shortened.
                var undef = maxLength - newLength;
                if (undef > 0.0)
                {
                    if (isStartMovable && isEndMovable)
                        undef *= 0.5;

                    if (isStartMovable)
                        p = p.Offset(oppDir, undef);

                    if (isEndMovable)
                        q = q.Offset(direction, undef);

                    isStartMovable = false;
                    isEndMovable = false;
                }
            }

            // Only ends still movable after all earlier steps take part in grid snapping.
            var startIfaceWidth = isStartMovable ? startSetting.GridWidth : 0.0;
            var endIfaceWidth = isEndMovable ? endSetting.GridWidth : 0.0;


            if (startIfaceWidth > 0.0 || endIfaceWidth > 0.0)
            {
                // The start's grid width is used when both ends have one.
                var ss = startIfaceWidth > 0.0 ? startIfaceWidth : endIfaceWidth;
                // Example: ss 0.5 and newLength 5.3 give gridLastPiece 0.3 and distance 0.2.
                var gridLastPiece = newLength % ss;
                var distance = ss - gridLastPiece;
                // Only one end is snapped, and the end takes precedence over the start. It is
                // shortened by the remainder only if the remainder is below the gap to the next
                // multiple and within 0.1 of how far the end overshoots its required position
                // (piece); otherwise it extends to the next multiple. In the example 0.3 is not
                // below 0.2, so q moves 0.2 and the length becomes 5.5.
                if (isEndMovable)
                {
                    var piece = imin.DirectedDistance(direction, q);
                    if (gridLastPiece < distance && Math.Abs(gridLastPiece - piece) < 0.1)
                        q = q.Offset(oppDir, gridLastPiece);
                    else
                        q = q.Offset(direction, distance);
                }
                else if (isStartMovable)
                {
                    // The start is snapped the same way, with piece measured from imax along
                    // oppDir.
                    var piece = imax.DirectedDistance(oppDir, p);
                    if (gridLastPiece < distance && Math.Abs(gridLastPiece - piece) < 0.1)
                        p = p.Offset(direction, gridLastPiece);
                    else
                        p = p.Offset(oppDir, distance);
                }
            }

            // A section that collapsed to under 0.01 is given 0.1 more along the original
            // direction so its ends do not coincide.
            if (p.Distance(q) < 0.01)
                q = q.Offset(direction, 0.1);

            return new[] {p, q};
        }

        /// <summary>
        /// Chooses the blueprint from the connection point that is the section's master joint,
        /// matched by element identifier. profile is required, and mainSection must be an
        /// IAddinSectionElement because of the cast.
        /// </summary>
        public static IBlueprint GetRequiredBlueprintByMasterJoint(ISectionLike mainSection,
            AddinProfile profile,
            IConnectionPoint start,
            IConnectionPoint end, IEnumerable<IConnectionPoint> interior)
        {
            if (profile == null)
                throw new ArgumentNullException(nameof(profile));

            var masterUda = ((IAddinSectionElement)mainSection).MasterUda().GetOrNullAfterRepair();

            // A master reference that cannot be resolved yields the default blueprint.
            if (masterUda == null)
                return profile.GetDefaultBlueprint();

            // Start is checked before end and then interior points in order; for start and end
            // only the attached sub-profile counts.
            if (start != null && masterUda.ElementIdentifier.Equals(start.IdentificationElement))
                return start?.Data.RequiredAttachedSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();

            if (end != null && masterUda.ElementIdentifier.Equals(end.IdentificationElement))
                return end?.Data.RequiredAttachedSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();
            foreach (var ip in interior)
                if (masterUda.ElementIdentifier.Equals(ip.IdentificationElement))
                {
                    // For an interior match the attached sub-profile wins over the owning one; a
                    // matching point related to the section in neither way does not end the
                    // search.
                    if (ip.Data.HasAsAttached(mainSection))
                        return ip?.Data.RequiredAttachedSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();

                    if (ip.Data.HasAsOwning(mainSection))
                        return ip?.Data.RequiredOwningSubProfile?.Blueprint ?? profile.GetDefaultBlueprint();
                }

            return profile.GetDefaultBlueprint();
        }

        /// <summary>
        /// Chooses one blueprint from the sub-profiles that start, end and interior points require,
        /// logging conflicts without resolving them. Precedence is start, then end, then the first
        /// distinct interior spec; a null interior counts as empty.
        /// </summary>
        public static IBlueprint GetRequiredSectionBlueprint(IAddinSectionElement mainSection, AddinProfile profile,
            IConnectionPoint start,
            IConnectionPoint end,
            IEnumerable<IConnectionPoint> interior)
        {
            if (profile == null) throw new ArgumentNullException(nameof(profile));

            var startSpec = start?.Data.RequiredAttachedSubProfile;
            var endSpec = end?.Data.RequiredAttachedSubProfile;
            // Each interior point contributes its attached spec if the section is attached to it,
            // otherwise its owning spec; nulls are dropped and Distinct merges equal specs.
            var interiorSpecs = interior?.Select(ip =>
            {
                if (ip.Data.HasAsAttached(mainSection)) return ip.Data.RequiredAttachedSubProfile;

                if (ip.Data.HasAsOwning(mainSection)) return ip.Data.RequiredOwningSubProfile;

                return null;
            }).Where(sp => sp != null).Distinct().ToList() ?? new List<IProfileData>(0);

            // Conflicts are only logged as warnings; the choice below is not affected by them.
            if (startSpec != null && endSpec != null && !startSpec.Equals(endSpec))
                DravarixLog.Warning(
                    $"Incompatible Specifications: `{startSpec}` required at start for {start.Data.PackageName}, but `{endSpec} required at end for {end.Data.PackageName}");

            if (startSpec != null && interiorSpecs.Count > 0)
                DravarixLog.Warning(
                    $"Specification `{startSpec}` required at start for {start.Data.PackageName}, but others for interior points: " +
                    string.Join(", ",
                        interiorSpecs.Select(sp => sp.Blueprint.CatalogId).ToArray()));

            if (endSpec != null && interiorSpecs.Count > 0)
                DravarixLog.Warning(
                    $"Specification `{endSpec}` required at end for {end.Data.PackageName}, but others for interior points: " +
                    string.Join(", ",
                        interiorSpecs.Select(sp => sp.Blueprint.CatalogId).ToArray()));

            if (interiorSpecs.Count > 1)
                DravarixLog.Warning("Multiple different interior specifications required: " +
                               string.Join(", ", interiorSpecs.Select(sp => sp.Blueprint.CatalogId).ToArray()));

            // Example: no start spec, end spec A and interior spec B give A, with a warning
            // logged.
            var actualSpec = startSpec ?? endSpec ?? interiorSpecs.FirstOrDefault();

            return actualSpec?.Blueprint ?? profile.GetDefaultBlueprint();
        }

        /// <summary>
        /// Collects the sub-profiles that the given points require of the section; equal specs
        /// collapse through the set's equality, and the set is empty when no point requires one.
        /// </summary>
        public static HashSet<IProfileData> GetRequiredSectionTypes(IAddinSectionElement section,
            IEnumerable<IConnectionPoint> points)
        {
            var types = new HashSet<IProfileData>();

            foreach (var cp in points)
            {
                // An attached spec takes precedence; if that spec is null, the point's owning spec
                // is tried instead.
                if (cp.Data.HasAsAttached(section))
                {
                    var data = cp.Data.RequiredAttachedSubProfile;

                    if (data != null)
                    {
                        types.Add(data);
                        continue;
                    }
                }

                if (cp.Data.HasAsOwning(section))
                {
                    var data = cp.Data.RequiredOwningSubProfile;

                    if (data != null)
                        types.Add(data);
                }
            }

            return types;
        }
    }
}
