/*
 * A mutable width and height pair used as a 2D size. It grows in place with ExpandBy or into a
 * copy with ExpandedBy, and prints either as invariant "W,H" text or as PML distances. Its
 * equality treats two sizes as equal when both axes differ by less than half a unit.
 */
using System;
using System.Globalization;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Geometry
{
    public struct XYSize : IEquatable<XYSize>
    {
        public double Width;

        public double Height;

        public XYSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Adds the same amount to both axes; a negative amount shrinks the size.
        /// </summary>
        public void ExpandBy(double difference)
        {
            ExpandBy(difference, difference);
        }

        public void ExpandBy(double dx, double dy)
        {
            Width += dx;
            Height += dy;
        }

        public XYSize ExpandedBy(double difference)
        {
            return ExpandedBy(difference, difference);
        }

        /// <summary>
        /// Returns a new size and leaves this one unchanged, for example (100, 50) expanded by (10,
        /// -5) gives (110, 45).
        /// </summary>
        public XYSize ExpandedBy(double dx, double dy)
        {
            return new XYSize(Width + dx, Height + dy);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", Width, Height);
        }

        public string ToPmlString()
        {
            return PmlConverter.FormatAsDistance(Width) + "×" + PmlConverter.FormatAsDistance(Height);
        }

        /// <summary>
        /// Any non-XYSize, including null, is unequal; otherwise it defers to the tolerant operator
        /// so all equality paths agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is XYSize))
                return false;
            
            var other = (XYSize) obj;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Tolerant equality is not transitive, so only a constant hash agrees with it.
            return 0;
        }

        public bool Equals(XYSize other)
        {
            return this == other;
        }

        /// <summary>
        /// The comparison is strict: (100, 50) equals (100.4, 49.7), but not (100.5, 50).
        /// </summary>
        public static bool operator==(XYSize left, XYSize right)
        {
            const double delta = 0.5;   // margin is greater than potential accumulated numeric error
            return Math.Abs(left.Width - right.Width) < delta
                && Math.Abs(left.Height - right.Height) < delta;
        }

        public static bool operator!=(XYSize left, XYSize right) => !(left == right);
    }
}
