/*
 * Turns angles, distances, plain numbers, directions and positions into text through the
 * converters that AddinConfiguration holds. Each method is a one-line pass-through to the matching
 * converter's Format. The direction and position overloads return null for a null argument and do
 * not call the converter in that case. Because the converters are read at each call, swapping a
 * converter in AddinConfiguration changes the output of every later call.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Addin.Infrastructure
{
    public static class ConverterExtensions
    {
        public static string FormatAsAngle(this double value)
        {
            return AddinConfiguration.AngleConverter.Format(value);
        }

        public static string FormatAsDistance(this int value)
        {
            return AddinConfiguration.DistanceConverter.Format(value);
        }

        public static string FormatAsDistance(this double value)
        {
            return AddinConfiguration.DistanceConverter.Format(value);
        }

        public static string FormatAsNumber(this double value)
        {
            return AddinConfiguration.NumberConverter.Format(value);
        }

        public static string FormatAsAddinDirection(this IDirection direction)
        {
            if (direction is null)
            {
                return null;
            }
            return AddinConfiguration.DirectionConverter.Format(direction);
        }

        public static string FormatAsAddinPosition(this IPosition position)
        {
            if (position is null)
            {
                return null;
            }
            return AddinConfiguration.PositionConverter.Format(position);
        }
    }
}
