using System;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Attributes
{
    internal static class MaterialListModeExtensions
    {
        /// <summary>
        /// Decodes a <see cref="MaterialListMode"/> value from the format used
        /// in the PML interface for this enumeration.
        /// </summary>
        /// <param name="value">
        /// The PML value.
        /// </param>
        /// <returns>
        /// The decoded value.
        /// </returns>
        public static MaterialListMode Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "":
                case "ON":
                    return MaterialListMode.On;
                case "OFF":
                    return MaterialListMode.Off;
                case "DOTD":
                    return MaterialListMode.DottedAndDimensioned;
                case "DOTU":
                    return MaterialListMode.DottedAndUndimensioned;
            }

            DravarixLog.Debug(
                "Unrecognized value for Material List setting: " + value);
            return MaterialListMode.On;
        }

        /// <summary>
        /// Encodes a <see cref="MaterialListMode"/> value in the format used
        /// in the PML interface for this enumeration.
        /// </summary>
        /// <param name="mode">
        /// The value to encode.
        /// </param>
        /// <returns>
        /// The PML value.
        /// </returns>
        public static string ToPmlFormat(this MaterialListMode mode)
        {
            switch (mode)
            {
                case MaterialListMode.Off:
                    return "OFF";

                case MaterialListMode.DottedAndDimensioned:
                    return "DOTD";

                case MaterialListMode.DottedAndUndimensioned:
                    return "DOTU";

                default:
                    return "ON";
            }
        }
    }
}
