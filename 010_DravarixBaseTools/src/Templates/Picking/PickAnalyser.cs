/*
 * Turns a pick event into a PickResult that names the picked element and the reference line or
 * wall face on it. Each PickAnalyser method tries a section search in SectionPickAnalyser first
 * and falls back to a WallPickAnalyser search, returning the shared PickResult.EmptyResult when
 * both fail. Most section searches go through TryGetSection, which keeps only the section's outer
 * profile lines, lets a caller-supplied selector choose one, and sets the pick position to the
 * nearest point on that line to the pick ray. The direction-based variants filter candidates by
 * angle against a given direction, so a later pick can be matched to an earlier pick's
 * orientation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Picking;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Utils;

namespace Dravarix.Base.Tools.Templates.Picking;

public static class PickAnalyser
{
    /// <summary>
    /// Unlike TryGetElementByPick, the section attempt takes the NA line directly, with no profile
    /// lookup and no choice among lines.
    /// </summary>
    public static bool TryGetElement(PickEventArgs e, out PickResult pick)
    {
        if (SectionPickAnalyser.TryGetSectionAtNA(e, out pick))
        {
            return true;
        }

        if (WallPickAnalyser.TryGetWallByPick(e, out pick))
        {
            return true;
        }

        // Sets the shared empty instance, whatever the failed attempts wrote to the out parameter,
        // so callers get the same result on every failure.
        pick = PickResult.EmptyResult;
        return false;
    }

    /// <summary>
    /// The section attempt only considers lines whose connection direction is at least 90 degrees
    /// from the pick ray direction, and takes the closest of them to the ray.
    /// </summary>
    public static bool TryGetElementByPick(PickEventArgs e, out PickResult pick)
    {
        if (SectionPickAnalyser.TryGetSectionByViewAndPick(e, out pick))
        {
            return true;
        }

        if (WallPickAnalyser.TryGetWallByPick(e, out pick))
        {
            return true;
        }

        pick = PickResult.EmptyResult;
        return false;
    }

    public static bool TryGetElementByOrthogonalXDirection(PickEventArgs e, out PickResult pick, IDirection xDirection)
    {
        if (SectionPickAnalyser.TryGetSectionByOrthogonalPLineX(e, out pick, xDirection))
        {
            return true;
        }

        if (WallPickAnalyser.TryGetWallByPick(e, out pick))
        {
            return true;
        }

        pick = PickResult.EmptyResult;
        return false;
    }

    public static bool TryGetElementByOrthogonalZDirection(PickEventArgs e, out PickResult pick, IDirection zDirection)
    {
        if (SectionPickAnalyser.TryGetSectionByOrthogonalPLineZ(e, out pick, zDirection))
        {
            return true;
        }

        if (WallPickAnalyser.TryGetWallByPick(e, out pick))
        {
            return true;
        }

        pick = PickResult.EmptyResult;
        return false;
    }

    public static bool TryGetElementBySameOrOppositeXDirection(
        PickEventArgs e,
        out PickResult pick,
        IDirection xDirection)
    {
        if (SectionPickAnalyser.TryGetSectionBySameOrOppositePLineX(e, out pick, xDirection))
        {
            return true;
        }

        if (WallPickAnalyser.TryGetWallByPick(e, out pick))
        {
            return true;
        }

        pick = PickResult.EmptyResult;
        return false;
    }

    public static bool TryGetElementBySameOrOppositeZDirection(
        PickEventArgs e,
        out PickResult pick,
        IDirection zDirection)
    {
        if (SectionPickAnalyser.TryGetSectionBySameOrOppositePLineZ(e, out pick, zDirection))
        {
            return true;
        }

        if (WallPickAnalyser.TryGetWallByPick(e, out pick))
        {
            return true;
        }

        pick = PickResult.EmptyResult;
        return false;
    }

    /// <summary>
    /// Here the wall fallback also checks direction, by matching the wall face normal against
    /// zDirection, instead of taking any picked wall.
    /// </summary>
    public static bool TryGetElementBySameZDirection(PickEventArgs e, out PickResult pick, IDirection zDirection)
    {
        if (SectionPickAnalyser.TryGetSectionBySamePLineZ(e, out pick, zDirection))
        {
            return true;
        }

        if (WallPickAnalyser.TryGetWallBySameWallfaceNormal(e, out pick, zDirection))
        {
            return true;
        }

        pick = PickResult.EmptyResult;
        return false;
    }

    /// <summary>
    /// The search for the second pick depends on what the first pick hit: a section line or a wall
    /// face. An EmptyResult first pick has neither set, so it goes straight to the false return.
    /// </summary>
    public static bool TryGetElementByBestCounterDirection(
        PickEventArgs secondPickEventArgs,
        out PickResult secondPick,
        PickResult firstPick)
    {
        if (firstPick.PLineOrNull is not null)
        {
            if (SectionPickAnalyser.TryGetSectionByBestCounterDirection(secondPickEventArgs, out secondPick, firstPick))
            {
                return true;
            }

            if (WallPickAnalyser.TryGetWallByBestCounterDirection(secondPickEventArgs, out secondPick, firstPick))
            {
                return true;
            }
        }
        else if (firstPick.WallFaceOrNull is not null)
        {
            // For a wall face, the second element must line up with the reversed Z of the face's
            // plane orientation, first as a section line and then as another wall face.
            if (SectionPickAnalyser.TryGetSectionBySamePLineZ(
                    secondPickEventArgs,
                    out secondPick,
                    firstPick.Orientation.Z.Opposite()))
            {
                return true;
            }

            if (WallPickAnalyser.TryGetWallBySameWallfaceNormal(
                    secondPickEventArgs,
                    out secondPick,
                    firstPick.Orientation.Z.Opposite()))
            {
                return true;
            }
        }

        secondPick = PickResult.EmptyResult;
        return false;
    }

    /// <summary>
    /// Returns one of the first pick's axis directions, excluding its Z axis and the opposite of Z,
    /// chosen to point as closely as possible from the first pick toward the second.
    /// </summary>
    public static IDirection GetOrthogonalDirection(PickEventArgs secondPicEventArgs, PickResult firstPick)
    {
        IList<IDirection> secondDirections = new List<IDirection>
        {
            firstPick.Orientation.X,
            firstPick.Orientation.X.Opposite(),
            firstPick.Orientation.Y,
            firstPick.Orientation.Y.Opposite(),
            firstPick.Orientation.Z,
            firstPick.Orientation.Z.Opposite()
        };
        // Z has angle 0 to itself, so it is the minimum here. Removing it and then its opposite
        // leaves the four directions ±X and ±Y.
        IDirection orthoDirection = secondDirections.MinimumBy(d => d.Angle(firstPick.Orientation.Z));

        // We remove the direction opposite to the minimum angle from the list,
        // as we cannot select an element by an ortho direction and an opposite direction, so the result would be the same ortho search
        secondDirections.Remove(orthoDirection);
        IDirection? oppositeDirection = secondDirections.FirstOrDefault(d => d.IsAlmostSameOrOpposite(orthoDirection));
        if (oppositeDirection is not null)
        {
            secondDirections.Remove(oppositeDirection);
        }

        // If the second pick hits an element, its pick position is used. Otherwise the point on
        // the pick ray nearest to the first position stands in for it.
        IPosition? secondPosition = TryGetElementByPick(secondPicEventArgs, out PickResult secondElementPick)
            ? secondElementPick.Position
            : secondPicEventArgs.PickLine.NearestPointTo(firstPick.Position);
        // Without a first position, or when both positions coincide, there is no direction to
        // compare against, so the first remaining entry is returned (X, given the list order).
        if (firstPick.Position is null ||
            firstPick.Position.EqualsAlmost(secondPosition))
        {
            return secondDirections.First();
        }

        IDirection positionDirection = firstPick.Position.AsDirectionTo(secondPosition);
        // Example: if the second position lies mostly along the first pick's -Y from the first
        // position, -Y has the smallest angle and is returned.
        return secondDirections.MinimumBy(d => d.Angle(positionDirection));
    }
}

/// <summary>
/// Holds either a section PLine or a wall face, never both; the constructor used decides which of
/// PLineOrNull and WallFaceOrNull is set.
/// </summary>
public class PickResult
{
    public PickResult(IPLine pLine, IPosition? position)
    {
        // The cast uses "as", so Element is null when the line's owner is not a section element,
        // even though the PLine is still stored.
        Element = pLine.Owner as IAddinSectionElement;
        PLineOrNull = pLine;
        WallFaceOrNull = null;
        Position = position;
        Orientation = pLine.Orientation;
    }

    public PickResult(IWallFace wallFace, IPosition? position)
    {
        Element = wallFace.Element as IAddinOrientedElement;
        PLineOrNull = null;
        WallFaceOrNull = wallFace;
        Position = position;
        // For wall faces the orientation comes from the face's plane, so Orientation.Z of a wall
        // pick follows that plane's orientation.
        Orientation = wallFace.Plane.Orientation;
    }

    private PickResult()
    {
    }

    public IAddinOrientedElement? Element { get; }

    public IPosition? Position { get; }

    public IOrientation? Orientation { get; }

    public IPLine? PLineOrNull { get; }

    public IWallFace? WallFaceOrNull { get; }

    /// <summary>
    /// A single shared instance whose properties are all null. Failure is signalled by the bool
    /// return, not by the contents.
    /// </summary>
    public static PickResult EmptyResult = new();
}

public class SectionPickAnalyser
{
    /// <summary>
    /// Always uses the section's NA line. Any exception from reading it or computing the nearest
    /// point counts as a failed pick.
    /// </summary>
    internal static bool TryGetSectionAtNA(PickEventArgs e, out PickResult pick)
    {
        pick = PickResult.EmptyResult;
        if (e.Item is not IAddinSectionElement section)
        {
            return false;
        }

        try
        {
            IPLine perpLine = section.PLines.NA;
            IPosition intersectionPosition = perpLine.ToBoundedLine().NearestPointTo(e.PickLine);
            pick = new PickResult(perpLine, intersectionPosition);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Picks the outer line whose unbounded extension passes closest to the given position,
    /// ignoring the pick ray's direction.
    /// </summary>
    internal static bool TryGetSectionByPosition(PickEventArgs e, out PickResult pick, IPosition position)
    {
        return TryGetSection(
            e,
            lines => lines.MinimumBy(l => l.ToUnboundedLine().Distance(position)),
            out pick);
    }

    public static bool TryGetSectionByViewAndPick(PickEventArgs e, out PickResult pick)
    {
        return TryGetSection(
            e,
            lines => lines
                .Where(l => l.ConnectionDirection.Angle(e.PickLine.Direction) >= 90)
                .MinimumBy(l => l.ToUnboundedLine().Distance(e.PickLine)),
            out pick);
    }

    internal static bool TryGetSectionByOrthogonalPLineX(
        PickEventArgs e,
        out PickResult pick,
        IDirection orthogonalDirection)
    {
        // Keeps lines whose X orientation is between 30 and 150 degrees from the given direction.
        // Example: 100° gives |10| < 60 and is kept; 20° gives 70 and is rejected.
        return TryGetSection(
            e,
            lines => lines.Where(l => l.ConnectionDirection.Angle(e.PickLine.Direction) >= 90
                                      && Math.Abs(l.Orientation.X.Angle(orthogonalDirection) - 90) < 60)
                .MinimumBy(l => l.ToUnboundedLine().Distance(e.PickLine)),
            out pick);
    }

    internal static bool TryGetSectionByOrthogonalPLineZ(
        PickEventArgs e,
        out PickResult pick,
        IDirection orthogonalDirection)
    {
        // Same window as the X variant, but tested on the line's connection direction instead of
        // its X orientation.
        return TryGetSection(
            e,
            lines => lines.Where(l => l.ConnectionDirection.Angle(e.PickLine.Direction) >= 90
                                      && Math.Abs(l.ConnectionDirection.Angle(orthogonalDirection) - 90) < 60)
                .MinimumBy(l => l.ToUnboundedLine().Distance(e.PickLine)),
            out pick);
    }

    internal static bool TryGetSectionByClosestSameOrOppositePLineZ(
        PickEventArgs e,
        out PickResult pick,
        IDirection direction,
        IPosition relevantPosition)
    {
        // |angle − 90| > 30 keeps lines within 60 degrees of the direction or of its opposite.
        // Example: 170° gives 80 and is kept; 100° gives 10 and is rejected.
        return TryGetSection(
            e,
            lines => lines.Where(l => Math.Abs(l.ConnectionDirection.Angle(direction) - 90) > 30)
                .MinimumBy(l => l.ToUnboundedLine().Distance(relevantPosition)),
            out pick);
    }

    internal static bool TryGetSectionBySameOrOppositePLineX(
        PickEventArgs e,
        out PickResult pick,
        IDirection direction)
    {
        // Combines the facing test against the pick ray with a same-or-opposite test of the X
        // orientation, then takes the line closest to the ray.
        Func<IPLine[], IPLine?> getLines = lines => lines.Where(l => l.ConnectionDirection.Angle(e.PickLine.Direction)
                                                                     >= 90 &&
                                                                     Math.Abs(l.Orientation.X.Angle(direction) - 90) >
                                                                     30)
            .MinimumBy(l => l.ToUnboundedLine().Distance(e.PickLine));

        return TryGetSection(e, getLines, out pick);
    }

    internal static bool TryGetSectionBySameOrOppositePLineZ(
        PickEventArgs e,
        out PickResult pick,
        IDirection direction)
    {
        // Same as the X variant, but the same-or-opposite test uses the connection direction.
        Func<IPLine[], IPLine?> getLines = lines => lines.Where(l => l.ConnectionDirection.Angle(e.PickLine.Direction)
                                                                     >= 90 &&
                                                                     Math.Abs(l.ConnectionDirection.Angle(direction)
                                                                         - 90) >
                                                                     30)
            .MinimumBy(l => l.ToUnboundedLine().Distance(e.PickLine));

        return TryGetSection(e, getLines, out pick);
    }

    internal static bool TryGetSectionBySamePLineZ(
        PickEventArgs e,
        out PickResult pick,
        IDirection requiredDirection)
    {
        // After the near-parallel filter, the smallest angle wins, so a same-direction line beats
        // an opposite one (10° beats 175°). Distance to the pick ray plays no part.
        Func<IPLine[], IPLine?> getLines = lines => lines
            .Where(l => Math.Abs(l.ConnectionDirection.Angle(requiredDirection) - 90) > 30)
            .MinimumBy(c => c.ConnectionDirection.Angle(requiredDirection));
        return TryGetSection(e, getLines, out pick);
    }

    internal static bool TryGetSectionByBestCounterDirection(PickEventArgs e, out PickResult pick, PickResult firstPick)
    {
        return TryGetSection(
            e,
            lines =>
            {
                IDirection[] firstSectionDirections =
                    [firstPick.Orientation.X, firstPick.Orientation.X.Opposite(), firstPick.Orientation.Z, firstPick.Orientation.Z.Opposite()];

                // Keeps lines at least 45 degrees off the first pick's Y whose reversed connection
                // direction is within 30 degrees of ±X or ±Z of the first pick. Of these it takes
                // the line whose start has the largest signed distance to the first position,
                // measured along its own connection direction.
                return lines
                    .Where(l => Math.Abs(l.ConnectionDirection.Angle(firstPick.Orientation.Y)) >= 45 &&
                                firstSectionDirections.Min(d => l.ConnectionDirection.Opposite().Angle(d)) < 30)
                    .MaximumBy(l => l.Start.DirectedDistance(l.ConnectionDirection, firstPick.Position));
            },
            out pick);
    }

    /// <summary>
    /// Shared path for the selector-based section searches. pick is EmptyResult unless a line is
    /// chosen.
    /// </summary>
    internal static bool TryGetSection(PickEventArgs e, Func<IPLine[], IPLine?> getBestPLineOrNull, out PickResult pick)
    {
        pick = PickResult.EmptyResult;
        if (e.Item is not IAddinSectionElement section)
        {
            return false;
        }

        if (!ProfileProvider.TryGetProfile(section, out IProfile? profile))
        {
            DravarixLog.Warning("Cannot process picked section: Its Profile is not supported.");
            return false;
        }

        // Restricts candidates to lines whose identifier appears among the profile's outer lines,
        // so selectors never see the other lines.
        IPLine[] profilePLines = section.PLines.Where(p => profile.PLines.GetAllOuter().Contains(p.Identifier))
            .ToArray();
        IPLine? p = getBestPLineOrNull(profilePLines);
        // The selector returns null when no candidate passes its filter, and the pick then fails.
        if (p == null)
        {
            return false;
        }

        // Taken on the bounded form of the chosen line, so the position lies on the line itself
        // and not on its extension.
        IPosition intersectionPosition = p.ToBoundedLine().NearestPointTo(e.PickLine);
        pick = new PickResult(p, intersectionPosition);
        return true;
    }
}
