using System;
using System.Globalization;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Attributes
{
    /// <summary>
    /// A structure that implements an index into the colour table
    /// used by Aveva Draft for vector graphics.
    /// </summary>
    public struct IndexedColor
    {
        /// <summary>
        /// Defines the values of the hard coded colour indices.
        /// </summary>
        private static class Constants
        {
            /// <summary>
            /// Index for the Default colour.
            /// </summary>
            public const int Default = -1;

            /// <summary>
            /// Index for the SystemGrey colour.
            /// </summary>
            public const int SystemGrey = 1;

            /// <summary>
            /// Index for the SystemRed colour.
            /// </summary>
            public const int SystemRed = 2;

            /// <summary>
            /// Index for the SystemOrange colour.
            /// </summary>
            public const int SystemOrange = 3;

            /// <summary>
            /// Index for the SystemYellow colour.
            /// </summary>
            public const int SystemYellow = 4;

            /// <summary>
            /// Index for the SystemGreen colour.
            /// </summary>
            public const int SystemGreen = 5;

            /// <summary>
            /// Index for the SystemCyan colour.
            /// </summary>
            public const int SystemCyan = 6;

            /// <summary>
            /// Index for the SystemBlue colour.
            /// </summary>
            public const int SystemBlue = 7;

            /// <summary>
            /// Index for the SystemViolet colour.
            /// </summary>
            public const int SystemViolet = 8;

            /// <summary>
            /// Index for the SystemBrown colour.
            /// </summary>
            public const int SystemBrown = 9;

            /// <summary>
            /// Index for the SystemWhite colour.
            /// </summary>
            public const int SystemWhite = 10;

            /// <summary>
            /// Index for the SystemPink colour.
            /// </summary>
            public const int SystemPink = 11;

            /// <summary>
            /// Index for the SystemMauve colour.
            /// </summary>
            public const int SystemMauve = 12;

            /// <summary>
            /// Index for the SystemTurquoise colour.
            /// </summary>
            public const int SystemTurquoise = 13;

            /// <summary>
            /// Index for the SystemIndigo colour.
            /// </summary>
            public const int SystemIndigo = 14;

            /// <summary>
            /// Index for the SystemBlack colour.
            /// </summary>
            public const int SystemBlack = 15;

            /// <summary>
            /// Index for the SystemMagenta colour.
            /// </summary>
            public const int SystemMagenta = 16;
        }

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor Default = new IndexedColor(
            Constants.Default);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemGrey = new IndexedColor(
            Constants.SystemGrey);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemRed = new IndexedColor(
            Constants.SystemRed);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemOrange = new IndexedColor(
            Constants.SystemOrange);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemYellow = new IndexedColor(
            Constants.SystemYellow);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemGreen = new IndexedColor(
            Constants.SystemGreen);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemCyan = new IndexedColor(
            Constants.SystemCyan);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemBlue = new IndexedColor(
            Constants.SystemBlue);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemViolet = new IndexedColor(
            Constants.SystemViolet);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemBrown = new IndexedColor(
            Constants.SystemBrown);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemWhite = new IndexedColor(
            Constants.SystemWhite);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemPink = new IndexedColor(
            Constants.SystemPink);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemMauve = new IndexedColor(
            Constants.SystemMauve);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemTurquoise = new IndexedColor(
            Constants.SystemTurquoise);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemIndigo = new IndexedColor(
            Constants.SystemIndigo);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemBlack = new IndexedColor(
            Constants.SystemBlack);

        /// <summary>
        /// Colour as defined in Aveva Draft.
        /// </summary>
        public static readonly IndexedColor SystemMagenta = new IndexedColor(
            Constants.SystemMagenta);

        /// <summary>
        /// Gets the index defining the colour.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexedColor"/> struct.
        /// </summary>
        /// <param name="index">
        /// The number specifying this system colour.
        /// </param>
        public IndexedColor(int index)
        {
            this.Index = index;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            switch (Index)
            {
                case Constants.SystemGrey:
                    return nameof(SystemGrey);
                case Constants.SystemRed:
                    return nameof(SystemRed);
                case Constants.SystemOrange:
                    return nameof(SystemOrange);
                case Constants.SystemYellow:
                    return nameof(SystemYellow);
                case Constants.SystemGreen:
                    return nameof(SystemGreen);
                case Constants.SystemCyan:
                    return nameof(SystemCyan);
                case Constants.SystemBlue:
                    return nameof(SystemBlue);
                case Constants.SystemViolet:
                    return nameof(SystemViolet);
                case Constants.SystemBrown:
                    return nameof(SystemBrown);
                case Constants.SystemWhite:
                    return nameof(SystemWhite);
                case Constants.SystemPink:
                    return nameof(SystemPink);
                case Constants.SystemMauve:
                    return nameof(SystemMauve);
                case Constants.SystemTurquoise:
                    return nameof(SystemTurquoise);
                case Constants.SystemIndigo:
                    return nameof(SystemIndigo);
                case Constants.SystemBlack:
                    return nameof(SystemBlack);
                case Constants.SystemMagenta:
                    return nameof(SystemMagenta);
                default:
                    return Index.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
