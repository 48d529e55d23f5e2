/*
 * Helpers for the twelve handled Positioning values. These fall into four direction groups: top
 * (CenterNA, Top, CenterTop), bottom (CenterNC, Bottom, CenterBottom), first side (CenterNB,
 * FirstSide, CenterFirstSide) and second side (CenterND, SecondSide, CenterSecondSide). Opposite,
 * HasSameDirection and GetCaption work through these groups, ToExtension builds name suffixes from
 * GetShortcut, and the pair and angle caption methods build text for combined positions. A value
 * outside the cases each method handles throws.
 */
using System;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork
{
    public static class PositioningExtensions
    {
        /// <summary>
        /// Swaps top with bottom and first side with second side while keeping the same kind of
        /// value: CenterNA pairs with CenterNC, Top with Bottom, CenterFirstSide with
        /// CenterSecondSide. Applying it twice returns the input.
        /// </summary>
        public static Positioning Opposite(this Positioning positioning)
        {
            switch (positioning)
            {
                case Positioning.CenterNA:
                    return Positioning.CenterNC;
                case Positioning.CenterNB:
                    return Positioning.CenterND;
                case Positioning.CenterNC:
                    return Positioning.CenterNA;
                case Positioning.CenterND:
                    return Positioning.CenterNB;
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
                    throw new ArgumentOutOfRangeException("positioning", positioning, null);
            }
        }

        /// <summary>
        /// Finds the direction group of positioning and checks other against that group's three
        /// members through IsPartlyIn. For example, Top is compared with CenterNA, Top and
        /// CenterTop.
        /// </summary>
        public static bool HasSameDirection(this Positioning positioning, Positioning other)
        {
            switch (positioning)
            {
                case Positioning.CenterNA:
                case Positioning.Top:
                case Positioning.CenterTop:
                    return other.IsPartlyIn(Positioning.CenterNA, Positioning.Top, Positioning.CenterTop);
                case Positioning.CenterNB:
                case Positioning.FirstSide:
                case Positioning.CenterFirstSide:
                    return other.IsPartlyIn(Positioning.CenterNB, Positioning.FirstSide, Positioning.CenterFirstSide);
                case Positioning.CenterNC:
                case Positioning.Bottom:
                case Positioning.CenterBottom:
                    return other.IsPartlyIn(Positioning.CenterNC, Positioning.Bottom, Positioning.CenterBottom);
                case Positioning.CenterND:
                case Positioning.SecondSide:
                case Positioning.CenterSecondSide:
                    return other.IsPartlyIn(Positioning.CenterND, Positioning.SecondSide, Positioning.CenterSecondSide);
                default:
                    throw new ArgumentOutOfRangeException("positioning", positioning, null);
            }
        }

        /// <summary>
        /// A null or empty additionalExtension gives "_" plus the shortcut. For Top that is "_T",
        /// and with "X" it is "_X_T".
        /// </summary>
        public static string ToExtension(this Positioning positioning, string additionalExtension = null)
        {
            if (!string.IsNullOrEmpty(additionalExtension))
                return "_" + additionalExtension + "_" + positioning.GetShortcut();

            return "_" + positioning.GetShortcut();
        }

        /// <summary>
        /// Each of the twelve handled values gets its own code, so a suffix built from it names one
        /// exact positioning.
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
                case Positioning.CenterNB:
                    return "NB";
                case Positioning.CenterNC:
                    return "NC";
                case Positioning.CenterND:
                    return "ND";
                case Positioning.CenterTop:
                    return "CT";
                case Positioning.CenterBottom:
                    return "CB";
                case Positioning.CenterFirstSide:
                    return "CF";
                case Positioning.CenterSecondSide:
                    return "CS";
                default:
                    throw new ArgumentOutOfRangeException("positioning", positioning, null);
            }
        }

        /// <summary>
        /// None yields an empty string, so appending it adds nothing.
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
                    return string.Empty;
                default:
                    throw new ArgumentOutOfRangeException("sidePositioning", sidePositioning, null);
            }
        }

        /// <summary>
        /// All three members of a group share one caption, so Top, CenterTop and CenterNA all read
        /// "top".
        /// </summary>
        public static string GetCaption(this Positioning positioning)
        {
            switch (positioning)
            {
                case Positioning.CenterNA:
                case Positioning.Top:
                case Positioning.CenterTop:
                    return "top";
                case Positioning.CenterNC:
                case Positioning.Bottom:
                case Positioning.CenterBottom:
                    return "bottom";
                case Positioning.CenterNB:
                case Positioning.FirstSide:
                case Positioning.CenterFirstSide:
                    return "side";
                case Positioning.CenterND:
                case Positioning.SecondSide:
                case Positioning.CenterSecondSide:
                    return "alt. side";
                default:
                    throw new ArgumentOutOfRangeException("positioning", positioning, null);
            }
        }

        /// <summary>
        /// Not an extension method, and the order of the arguments matters. FirstSide,SecondSide
        /// gives "both sides" and SecondSide,FirstSide gives "both sides mirrored". Top,Bottom is
        /// handled, but Bottom,Top and any other unequal pair throw.
        /// </summary>
        public static string GetPairCaption(Positioning first, Positioning second)
        {
            if (first == second)
            {
                return first.GetCaption();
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

            throw new ArgumentOutOfRangeException(
                "No caption for combination " + first + " and " + second + " available");
        }

        /// <summary>
        /// With side None, any positioning falls back to GetCaption. Otherwise only Top and Bottom
        /// are accepted: Bottom with SecondSide gives "bottom towards alt. side".
        /// </summary>
        public static string GetAngleCaption(this Positioning positioning, SidePositioning side)
        {
            if (side == SidePositioning.None) return positioning.GetCaption();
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
                            throw new ArgumentOutOfRangeException("side", side, "Only FirstSide and SecondSide allowed");
                    }

                case Positioning.Bottom:
                    switch (side)
                    {
                        case SidePositioning.FirstSide:
                            return "bottom towards side";
                        case SidePositioning.SecondSide:
                            return "bottom towards alt. side";
                        default:
                            throw new ArgumentOutOfRangeException("side", side, "Only FirstSide and SecondSide allowed");
                    }

                default:
                    throw new ArgumentOutOfRangeException(
                        "positioning", positioning, "Only Top and Bottom allowed");
            }
        }

        /// <summary>
        /// Returns the same text that GetCaption gives for these two values, but rejects every
        /// other value.
        /// </summary>
        public static string GetSideCaption(this Positioning side)
        {
            switch (side)
            {
                case Positioning.FirstSide:
                    return "side";
                case Positioning.SecondSide:
                    return "alt. side";
                default:
                    throw new ArgumentOutOfRangeException("side", side, "Only first side and second side allowed");
            }
        }

        /// <summary>
        /// Builds the caption for two angled positions, checking equal positions first, then equal
        /// sides, then the first side alone.
        /// </summary>
        public static string GetAnglePairCaption(Positioning firstPosition,
            SidePositioning firstSide, Positioning secondPosition, SidePositioning secondSide)
        {
            // With equal positions, matching non-None sides give the single angle caption.
            // Differing sides, or both None, give "towards both sides" for Top or Bottom: Top,None
            // with Top,None yields "top towards both sides".
            if (firstPosition == secondPosition)
            {
                if (firstSide == secondSide && firstSide != SidePositioning.None)
                    return GetAngleCaption(firstPosition, firstSide);

                switch (firstPosition)
                {
                    case Positioning.Top:
                        return "top towards both sides";
                    case Positioning.Bottom:
                        return "bottom towards both sides";
                    default:
                        throw new ArgumentOutOfRangeException(
                            "firstPosition", firstPosition, "Only Top and Bottom allowed");
                }
            }

            // Positions differ but the sides match. Here the caption depends only on the side, so
            // None gives "top and bottom" whichever positions were passed.
            if (firstSide == secondSide)
            {
                switch (firstSide)
                {
                    case SidePositioning.None:
                        return "top and bottom";
                    case SidePositioning.FirstSide:
                        return "side";
                    case SidePositioning.SecondSide:
                        return "alt. side";
                    default:
                        throw new ArgumentOutOfRangeException(
                            "firstSide", firstSide, null);
                }
            }

            // Positions and sides both differ. The first side alone picks "crossed" or "alt.
            // crossed", and a None first side falls through to the throw.
            if (firstSide == SidePositioning.FirstSide)
                return "crossed";

            if (firstSide == SidePositioning.SecondSide)
                return "alt. crossed";

            throw new ArgumentException(String.Format("Unsupported combination: {0}-{1} and {2}-{3}",
                firstPosition, firstSide, secondPosition, secondSide));
        }
    }
}
