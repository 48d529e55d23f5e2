using System;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Attributes
{
    /// <summary>
    /// Specifies how a shape, importer, data set or presentation
    /// measures some aspect of itself that has several alternatives.
    /// </summary>
    /// <seealso cref="CtrLineShapeInfo.PmlMeasure"/>
    public enum GridAxisCode
    {
        /// <summary>
        /// Specifies that an angle is measured.
        /// </summary>
        MeasureAngle,

        /// <summary>
        /// Specifies that a radius is measured.
        /// </summary>
        MeasureRadius,

        /// <summary>
        /// Specifies that a grid's horizontal axis is being used.
        /// </summary>
        MeasureX,

        /// <summary>
        /// Specifies that a grid's vertical axis is being used.
        /// </summary>
        MeasureY,

        /// <summary>
        /// Specifies that a grid's depth axis is being used.
        /// </summary>
        MeasureZ,
    }

    /// <summary>
    /// Methods for converting between <see cref="GridAxisCode"/>
    /// and PML-specific values it can be represented as.
    /// </summary>
    internal static class GridAxisCodeFunctions
    {
        /// <summary>
        /// Decodes a <see cref="GridAxisCode"/> value from the format used
        /// in the PML interface for this enumeration.
        /// </summary>
        /// <param name="value">
        /// The PML value.
        /// </param>
        /// <returns>
        /// The decoded value.
        /// </returns>
        public static GridAxisCode Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "A":
                    return GridAxisCode.MeasureAngle;
                case "R":
                    return GridAxisCode.MeasureRadius;
                case "X":
                    return GridAxisCode.MeasureX;
                case "Y":
                    return GridAxisCode.MeasureY;
                case "Z":
                    return GridAxisCode.MeasureZ;
            }

            DravarixLog.Debug("unrecognized value " + value);
            return GridAxisCode.MeasureX;
        }

        /// <summary>
        /// Encodes a <see cref="GridAxisCode"/> value in the format used
        /// in the PML interface for this enumeration.
        /// </summary>
        /// <param name="value">
        /// The value to encode.
        /// </param>
        /// <returns>
        /// The PML value.
        /// </returns>
        public static String ToPmlFormat(this GridAxisCode value)
        {
            switch (value)
            {
                case GridAxisCode.MeasureAngle:
                    return "A";
                case GridAxisCode.MeasureRadius:
                    return "R";
                case GridAxisCode.MeasureX:
                    return "X";
                case GridAxisCode.MeasureY:
                    return "Y";
                case GridAxisCode.MeasureZ:
                    return "Z";
            }

            return "???";
        }
    }
}
