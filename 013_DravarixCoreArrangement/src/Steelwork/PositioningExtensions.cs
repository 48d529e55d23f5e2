/*
 * Translates the Positioning, SubPositioning and SidePositioning enums into opposites, direction
 * groups, short codes and readable captions. Positioning values fall into four direction groups:
 * top (CenterNA, Top, CenterTop), bottom, first side and second side. HasSameDirection and the
 * single captions follow those groups. Pair captions combine two positions or sub-positions and
 * accept only the listed combinations. Each method is a switch with no shared state, and a value
 * outside its cases throws ArgumentOutOfRangeException, or ArgumentException in one pair case.
 */
using System;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class PositioningExtensions
    {
        /// <summary>
        /// Maps each position to its mirror: top and bottom swap, the sides swap, and each center
        /// variant swaps with its counterpart. CenterNA has no partner of its own and maps to
        /// CenterBottom, so applying Opposite twice turns CenterNA into CenterTop rather than back
        /// into CenterNA.
        /// </summary>
        public static Positioning Opposite(this Positioning positioning)
        {
            switch (positioning)
            {
                case Positioning.CenterNA:
                    return Positioning.CenterBottom;
                case Positioning.Top:
                    return Positioning.Bottom;
                case Positioning.Bottom:
                    return Positioning.Top;
                case Positioning.FirstSide:
                    return Positioning.SecondSide;
                case Positioning.SecondSide:
                    return Positioning.FirstSide;
                case Positioning.CenterTop:
                    return Positioning.CenterBottom;
                case Positioning.CenterBottom:
                    return Positioning.CenterTop;
                case Positioning.CenterFirstSide:
                    return Positioning.CenterSecondSide;
                case Positioning.CenterSecondSide:
                    return Positioning.CenterFirstSide;
                default:
                    throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
            }
        }

        /// <summary>
        /// True when both values lie in the same direction group, and these groups match
        /// GetCaption, with CenterNA counted as top. Example: Top with CenterTop gives true, and
        /// Top with CenterBottom gives false. Only the receiver is checked for validity; an
        /// undefined other value simply compares false.
        /// </summary>
        public static bool HasSameDirection(this Positioning positioning, Positioning other)
        {
            switch (positioning)
            {
                case Positioning.CenterNA:
                case Positioning.Top:
                case Positioning.CenterTop:
                    return other.Equals(Positioning.CenterNA) || other.Equals(Positioning.Top) ||
                           other.Equals(Positioning.CenterTop);
                case Positioning.Bottom:
                case Positioning.CenterBottom:
                    return other.Equals(Positioning.Bottom) || other.Equals(Positioning.CenterBottom);
                case Positioning.FirstSide:
                case Positioning.CenterFirstSide:
                    return other.Equals(Positioning.FirstSide) || other.Equals(Positioning.CenterFirstSide);
                case Positioning.SecondSide:
                case Positioning.CenterSecondSide:
                    return other.Equals(Positioning.SecondSide) || other.Equals(Positioning.CenterSecondSide);
                default:
                    throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
            }
        }

        /// <summary>
        /// Returns one letter for plain positions and C plus that letter for center variants,
        /// except CenterNA, which yields NA.
        /// </summary>
        public static string GetShortcut(this Positioning positioning)
        {
            switch (positioning)
            {
                case Positioning.Top:
                    return "T";
                case Positioning.Bottom:
                    return "B";
                case Positioning.FirstSide:
                    return "F";
                case Positioning.SecondSide:
                    return "S";
                case Positioning.CenterNA:
                    return "NA";
                case Positioning.CenterTop:
                    return "CT";
                case Positioning.CenterBottom:
                    return "CB";
                case Positioning.CenterFirstSide:
                    return "CF";
                case Positioning.CenterSecondSide:
                    return "CS";
                default:
                    throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
            }
        }

        /// <summary>
        /// None yields an empty string instead of throwing, and the other sub-positions yield one
        /// letter each.
        /// </summary>
        public static string GetShortcut(this SubPositioning subPositioning)
        {
            switch (subPositioning)
            {
                case SubPositioning.None:
                    return "";
                case SubPositioning.Center:
                    return "C";
                case SubPositioning.Top:
                    return "T";
                case SubPositioning.Bottom:
                    return "B";
                default:
                    throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
            }
        }

        /// <summary>
        /// Same pattern for sides: F or S, with None mapped to an empty string.
        /// </summary>
        public static string GetShortcut(this SidePositioning sidePositioning)
        {
            switch (sidePositioning)
            {
                case SidePositioning.FirstSide:
                    return "F";
                case SidePositioning.SecondSide:
                    return "S";
                case SidePositioning.None:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException(nameof(sidePositioning), sidePositioning, null);
            }
        }

        /// <summary>
        /// Caption for the direction group of a position. It is declared without this, so it is
        /// called on the class rather than as an extension. CenterNA reads as top, and the second
        /// side is called alt. side.
        /// </summary>
        public static string GetCaption(Positioning positioning)
        {
            switch (positioning)
            {
                case Positioning.CenterNA:
                case Positioning.Top:
                case Positioning.CenterTop:
                    return "top";
                case Positioning.Bottom:
                case Positioning.CenterBottom:
                    return "bottom";
                case Positioning.FirstSide:
                case Positioning.CenterFirstSide:
                    return "side";
                case Positioning.SecondSide:
                case Positioning.CenterSecondSide:
                    return "alt. side";

                default:
                    throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
            }
        }

        /// <summary>
        /// Refines the group caption by sub-position for side groups only. For the top and bottom
        /// groups subPositioning is not examined, so even an undefined value returns top or bottom
        /// without throwing. Example: CenterSecondSide with SubPositioning.Top gives alt. side top.
        /// </summary>
        public static string GetCaption(Positioning positioning, SubPositioning subPositioning)
        {
            switch (positioning)
            {
                case Positioning.CenterNA:
                case Positioning.Top:
                case Positioning.CenterTop:
                    return "top";
                case Positioning.Bottom:
                case Positioning.CenterBottom:
                    return "bottom";
                case Positioning.FirstSide:
                case Positioning.CenterFirstSide:
                    // Sub-position None keeps the plain side caption, so this gives the same text
                    // as the one-argument GetCaption.
                    switch (subPositioning)
                    {
                        case SubPositioning.None:
                            return "side";
                        case SubPositioning.Center:
                            return "side center";
                        case SubPositioning.Top:
                            return "side top";
                        case SubPositioning.Bottom:
                            return "side bottom";
                        default:
                            throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                    }
                case Positioning.SecondSide:
                case Positioning.CenterSecondSide:
                    switch (subPositioning)
                    {
                        case SubPositioning.None:
                            return "alt. side";
                        case SubPositioning.Center:
                            return "alt. side center";
                        case SubPositioning.Top:
                            return "alt. side top";
                        case SubPositioning.Bottom:
                            return "alt. side bottom";
                        default:
                            throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
            }
        }

        /// <summary>
        /// Equal values reuse GetCaption. Of the unequal pairs only FirstSide then SecondSide,
        /// SecondSide then FirstSide, and Top then Bottom are known. Order matters, so Bottom then
        /// Top throws, and so does any unequal pair involving a center variant.
        /// </summary>
        internal static string GetPairCaption(Positioning first, Positioning second)
        {
            if (first == second)
            {
                return GetCaption(first);
            }

            if (first == Positioning.FirstSide && second == Positioning.SecondSide)
            {
                return "both sides";
            }

            if (first == Positioning.SecondSide && second == Positioning.FirstSide)
            {
                return "both sides mirrored";
            }

            if (first == Positioning.Top && second == Positioning.Bottom)
            {
                return "top and bottom";
            }

            throw new ArgumentOutOfRangeException("No caption for combination " + first + " and " + second + " available");
        }

        /// <summary>
        /// With no side this falls back to GetCaption and accepts any position; with a side only
        /// Top and Bottom are accepted. Example: Bottom with SecondSide gives bottom towards alt.
        /// side.
        /// </summary>
        internal static string GetAngleCaption(Positioning positioning, SidePositioning side)
        {
            if (side == SidePositioning.None)
            {
                return GetCaption(positioning);
            }

            switch (positioning)
            {
                case Positioning.Top:
                    switch (side)
                    {
                        case SidePositioning.FirstSide:
                            return "top towards side";
                        case SidePositioning.SecondSide:
                            return "top towards alt. side";
                        default:
                            throw new ArgumentOutOfRangeException(nameof(side), side, "Only FirstSide and SecondSide allowed");
                    }
                case Positioning.Bottom:
                    switch (side)
                    {
                        case SidePositioning.FirstSide:
                            return "bottom towards side";
                        case SidePositioning.SecondSide:
                            return "bottom towards alt. side";
                        default:
                            throw new ArgumentOutOfRangeException(nameof(side), side, "Only FirstSide and SecondSide allowed");
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(positioning), positioning, "Only Top and Bottom allowed");
            }
        }


        /// <summary>
        /// Accepts only the plain FirstSide and SecondSide, not their center variants. Center gives
        /// the bare side caption, and SubPositioning.None throws because it is not among the
        /// handled cases.
        /// </summary>
        internal static string GetSideCaption(Positioning side, SubPositioning subPositioning)
        {
            switch (side)
            {
                case Positioning.FirstSide:
                    switch (subPositioning)
                    {
                        case SubPositioning.Center:
                            return "side";
                        case SubPositioning.Top:
                            return "side towards top";
                        case SubPositioning.Bottom:
                            return "side towards bottom";
                        default:
                            throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning,
                                "Only Center, Top and Bottom allowed");
                    }

                case Positioning.SecondSide:
                    switch (subPositioning)
                    {
                        case SubPositioning.Center:
                            return "alt. side";
                        case SubPositioning.Top:
                            return "alt. side towards top";
                        case SubPositioning.Bottom:
                            return "alt. side towards bottom";
                        default:
                            throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning,
                                "Only Center, Top and Bottom allowed");
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(side), side, "Only first side and second side allowed");
            }
        }

        /// <summary>
        /// Caption for two angles, each a position plus a side, checked in a fixed order. Equal
        /// positions decide alone and ignore both sides; for example, Top and Top gives top towards
        /// both sides whatever the sides are. Otherwise equal sides pick a caption from the side
        /// alone, and when the sides differ only the first side is looked at.
        /// </summary>
        internal static string GetAnglePairCaption(Positioning firstPosition, SidePositioning firstSide,
            Positioning secondPosition, SidePositioning secondSide)
        {
            if (firstPosition == secondPosition)
            {
                switch (firstPosition)
                {
                    case Positioning.Top:
                        return "top towards both sides";
                    case Positioning.Bottom:
                        return "bottom towards both sides";
                    default:
                        throw new ArgumentOutOfRangeException(nameof(firstPosition), firstPosition,
                            "Only Top and Bottom allowed");
                }
            }

            // Both on same side.
            if (firstSide == secondSide)
            {
                // Same side and different positions -> Both sides.
                switch (firstSide)
                {
                    // With no side on either angle and two different positions, the pair reads as
                    // top and bottom; the positions themselves are not checked here.
                    case SidePositioning.None:
                        return "top and bottom";
                    case SidePositioning.FirstSide:
                        return "side";
                    case SidePositioning.SecondSide:
                        return "alt. side";
                    default:
                        throw new ArgumentOutOfRangeException(nameof(firstSide), firstSide, null);
                }
            }

            // Different sides and different positions -> Crossed...
            if (firstSide == SidePositioning.FirstSide)
            {
                // Example: Top with FirstSide and Bottom with SecondSide reaches here and gives
                // crossed; putting the SecondSide angle first gives alt. crossed.
                return "crossed";
            }

            if (firstSide == SidePositioning.SecondSide)
            {
                return "alt. crossed";
            }

            // Reached only when the sides differ and the first side is None, for example Top with
            // None and Bottom with FirstSide.
            throw new ArgumentException(string.Format("Unsupported combination: {0}-{1} and {2}{3}", firstPosition, firstSide,
                secondPosition, secondSide));
        }

        /// <summary>
        /// Caption for the sub-positions on the two sides. Center pairs only with Center, while Top
        /// and Bottom pair with each other in either order. The order picks between the crossed
        /// captions: Top then Bottom is crossed, and Bottom then Top is alt. crossed. A first value
        /// of None throws.
        /// </summary>
        internal static string GetSidePairCaption(SubPositioning first, SubPositioning second)
        {
            switch (first)
            {
                case SubPositioning.Center:
                    if (second == SubPositioning.Center)
                    {
                        return "both sides";
                    }

                    throw new ArgumentOutOfRangeException(nameof(second), second, "only Center allowed");

                case SubPositioning.Top:
                    if (second == SubPositioning.Top)
                    {
                        return "both sides towards top";
                    }

                    if (second == SubPositioning.Bottom)
                    {
                        return "both sides crossed";
                    }

                    throw new ArgumentOutOfRangeException(nameof(second), second, "only Top and Bottom allowed");

                case SubPositioning.Bottom:
                    if (second == SubPositioning.Top)
                    {
                        return "both sides alt. crossed";
                    }

                    if (second == SubPositioning.Bottom)
                    {
                        return "both sides towards bottom";
                    }

                    throw new ArgumentOutOfRangeException(nameof(second), second, "only Top and Bottom allowed");

                default:
                    throw new ArgumentOutOfRangeException(nameof(first), first, null);
            }
        }
    }
}
