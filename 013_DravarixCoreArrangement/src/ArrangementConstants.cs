/*
 * Checks whether a pipe or steel direction is nearly horizontal or nearly vertical by measuring
 * its absolute angle, in degrees, from the up direction. Each check takes an optional tolerance
 * that overrides a static default. The defaults can be set from outside, but only this class can
 * read them.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Arrangement {
    public static class ArrangementConstants {
        #region Public Properties

        public static double AlmostHorizontalPipeAngle { private get; set; } = 5.0;
        public static double AlmostVerticalPipeAngle { private get; set; } = 5.0;
        public static double AlmostHorizontalSteelAngle { private get; set; } = 10.0;
        public static double AlmostVerticalSteelAngle { private get; set; } = 10.0;

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Nearly horizontal means at least 90 minus the tolerance from up. With the default of 5,
        /// a direction 86 degrees from up passes and one at 84 fails.
        /// </summary>
        public static bool IsAlmostHorizontalPipe(IDirection tubingDirection, double? angleTolerance = null) => Direction.Up.AbsAngle(tubingDirection, 1) >= 90 - (angleTolerance ?? AlmostHorizontalPipeAngle);

        /// <summary>
        /// Nearly vertical means within the tolerance of up. With the default of 5, 4 degrees
        /// passes and 6 fails.
        /// </summary>
        public static bool IsAlmostVerticalPipe(IDirection tubingDirection, double? angleTolerance = null) => Direction.Up.AbsAngle(tubingDirection, 1) <= (angleTolerance ?? AlmostVerticalPipeAngle);

        public static bool IsAlmostHorizontalSteel(IDirection steelDirection, double? angleTolerance = null) => Direction.Up.AbsAngle(steelDirection, 1) >= 90 - (angleTolerance ?? AlmostHorizontalSteelAngle);

        public static bool IsAlmostVerticalSteel(IDirection steelDirection, double? angleTolerance = null) => Direction.Up.AbsAngle(steelDirection, 1) <= (angleTolerance ?? AlmostVerticalSteelAngle);

        #endregion Public Methods
    }
}
