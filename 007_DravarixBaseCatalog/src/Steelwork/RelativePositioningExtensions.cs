/*
 * Turns a connector position given relative to an element into an absolute Positioning, using the
 * direction group of the absolute position of that element's top. Relative Top maps to that
 * group's plain value (Top, Bottom, FirstSide or SecondSide), and relative Bottom maps to its
 * opposite. Right and Left map to the perpendicular pair, rotated with the group. For example,
 * positioningOfTop CenterFirstSide with Right gives Bottom. Results are always one of Top, Bottom,
 * FirstSide and SecondSide.
 */
using System;

namespace Dravarix.Base.Catalog.Steelwork
{
    public static class RelativePositioningExtensions
    {
        public static Positioning ToAbsolute(this RelativePositioning connectorPositioning,
            Positioning positioningOfTop)
        {
            switch (positioningOfTop)
            {
                case Positioning.CenterNA:
                case Positioning.Top:
                case Positioning.CenterTop:
                    switch (connectorPositioning)
                    {
                        case RelativePositioning.Top:
                            return Positioning.Top;
                        case RelativePositioning.Bottom:
                            return Positioning.Bottom;
                        case RelativePositioning.Right:
                            return Positioning.FirstSide;
                        case RelativePositioning.Left:
                            return Positioning.SecondSide;
                    }

                    // A break is reached only when connectorPositioning is none of the four
                    // relative values, and it leads to the throw at the end of the method.
                    break;
                case Positioning.CenterNC:
                case Positioning.Bottom:
                case Positioning.CenterBottom:
                    // The bottom group swaps both axes compared with the top group: Top becomes
                    // Bottom and Right becomes SecondSide.
                    switch (connectorPositioning)
                    {
                        case RelativePositioning.Top:
                            return Positioning.Bottom;
                        case RelativePositioning.Bottom:
                            return Positioning.Top;
                        case RelativePositioning.Right:
                            return Positioning.SecondSide;
                        case RelativePositioning.Left:
                            return Positioning.FirstSide;
                    }

                    break;
                case Positioning.CenterNB:
                case Positioning.FirstSide:
                case Positioning.CenterFirstSide:
                    // In the first side group the axes rotate: Top becomes FirstSide, Right
                    // becomes Bottom and Left becomes Top.
                    switch (connectorPositioning)
                    {
                        case RelativePositioning.Top:
                            return Positioning.FirstSide;
                        case RelativePositioning.Bottom:
                            return Positioning.SecondSide;
                        case RelativePositioning.Right:
                            return Positioning.Bottom;
                        case RelativePositioning.Left:
                            return Positioning.Top;
                    }

                    break;
                case Positioning.CenterND:
                case Positioning.SecondSide:
                case Positioning.CenterSecondSide:
                    // The mirror of the first side group: Right becomes Top and Left becomes
                    // Bottom.
                    switch (connectorPositioning)
                    {
                        case RelativePositioning.Top:
                            return Positioning.SecondSide;
                        case RelativePositioning.Bottom:
                            return Positioning.FirstSide;
                        case RelativePositioning.Right:
                            return Positioning.Top;
                        case RelativePositioning.Left:
                            return Positioning.Bottom;
                    }

                    break;
                default:
                    // An unknown positioningOfTop throws at once, before connectorPositioning is
                    // checked.
                    throw new ArgumentException(String.Format("Invalid positioning '{0}'", positioningOfTop));
            }

            throw new ArgumentException(String.Format("Invalid relative positioning '{0}'", connectorPositioning));
        }
    }
}
