namespace Dravarix.Core.PmlNet
{
    using System.Globalization;
    using System.Linq;
    using Aveva.Core.Database;
    using Dravarix.Base.Utils;

    /// <summary>
    /// Converts lengths or angles to string representation or string to real, thus utilizing the current units and formatting.
    /// </summary>
    public static class PmlConverter
    {
        static PmlConverter()
        {
            Update();
        }

        /// <summary>
        /// Updates all static fields.
        /// </summary>
        public static void Update()
        {
            try
            {
                UserDistanceFormat = DbFormat.GetFormat("DISTANCEFMT");
                UserAngleFormat = DbFormat.GetFormat("ANGLEFMT");
                UserMassFormat = DbFormat.GetFormat("MASSFMT");

                // Trigger evaluation of PML formats, which might lead to exceptions if not deployed correctly
                FormatAsDistance(0d);
                FormatAsAngle(0d);

                UserDistanceFormat.Units = UserDistanceFormat.Dimension.CurrentUnits;
                UserAngleFormat.Units = UserAngleFormat.Dimension.CurrentUnits;
                UserMassFormat.Units = UserMassFormat.Dimension.CurrentUnits;
            }
            catch
            {
                // If formats are not configured, set default formats
                UserDistanceFormat = DbFormat.Create();
                UserAngleFormat = DbFormat.Create();
                UserMassFormat = DbFormat.Create();

                UserDistanceFormat.Dimension = DbDoubleDimension.GetDimension(DbDimension.Distance);
                UserAngleFormat.Dimension = DbDoubleDimension.GetDimension(DbDimension.Angle);
                UserMassFormat.Dimension = DbDoubleDimension.GetDimension(DbDimension.MassKg);

                UserDistanceFormat.Units = UserDistanceFormat.Dimension.CurrentUnits;
                UserAngleFormat.Units = UserAngleFormat.Dimension.CurrentUnits;
                UserMassFormat.Units = UserMassFormat.Dimension.CurrentUnits;
            }
        }

        /// <summary>
        /// Indicates whether the user's distance format employs millimeter, centimeter or meters.
        /// </summary>
        public static bool DefaultDistanceFormatIsMetric => new[] { DbUnits.Default, DbUnits.Metres, DbUnits.Millimetres }.Contains(UserDistanceFormat.Units.StandardUnits);

        /// <summary>
        /// Formats a value in meter to the user's current format and unit.
        /// </summary>
        /// <param name="value">Value in meters.</param>
        /// <returns><paramref name="value"/> in user format.</returns>
        internal static string FormatAsDistance(double value)
        {
            return DbDouble.Create(value, DbDoubleUnits.GetUnits(DbUnits.Metres)).ToString(UserDistanceFormat);
        }

        /// <summary>
        /// Formats an angle in degrees to the user's current format and unit.
        /// </summary>
        /// <param name="value">Value in degrees.</param>
        /// <returns><paramref name="value"/> in user format.</returns>
        /// <remarks>
        /// PML internally writes the value out with five decimal places in all cases, while a more noble formatting may
        /// be desirable in certain cases.
        /// </remarks>
        internal static string FormatAsAngle(double value)
        {
            return DbDouble.Create(value).ToString(UserAngleFormat);
        }

        /// <summary>
        /// Parses a distance using the user's distance format.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value">Parsed value in metres.</param>
        /// <returns>True, if <paramref name="text"/> could be successfully parsed.</returns>
        /// <remarks>
        /// All AVEVA number fields follow the regular expression:
        /// `^([+-]?(\d+(\.\d*)?|\.\d+)([eE][+-]?\d+)?)?(mm|cm|m|km|in|ft|yd|mi|nm|n?)$`
        /// So, strings like "1e-3" are accepted by all AVEVA number fields as well, even though the distance absence
        /// of a valid unit may indicate a falls positive.
        /// </remarks>
        public static bool TryParseDistance(string text, out double value)
        {
            try
            {
                value = (double)PmlCommands.RunBatch(new[]
                {
                    "!ret = 0",
                    "!ret = (object Real(" + PmlCommands.EnquoteString(text) +", !!distanceFmt) + 0mm) / 1mm",
                    "return !ret"
                });

                return true;
            }
            catch (Aveva.Core.PMLNet.PMLNetException)
            {
                value = double.NaN;
                return false;
            }
        }

        /// <summary>
        /// Parses an angle using the user's angle format.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value">Parsed value in degrees.</param>
        /// <returns>True, if <paramref name="text"/> could be successfully parsed.</returns>
        /// <remarks>
        /// All AVEVA number fields follow the regular expression:
        /// `^([+-]?(\d+(\.\d*)?|\.\d+)([eE][+-]?\d+)?)?(dd|dm|ds|r)?$`
        /// So, strings like "1e-3" are accepted by all AVEVA number fields as well, even though the distance absence
        /// of a valid unit may indicate a falls positive.
        /// </remarks>
        public static bool TryParseAngle(string text, out double value)
        {
            try
            {
                value = (double)PmlCommands.RunBatch(new[]
                {
                    "!ret = 0",
                    "!ret = (object Real(" + PmlCommands.EnquoteString(text) +", !!angleFmt) + 0deg) / 1deg",
                    "return !ret"
                });

                return true;
            }
            catch (Aveva.Core.PMLNet.PMLNetException)
            {
                value = double.NaN;
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the user is using metric measurements.
        /// </summary>
        public static bool DistancesAreMetric()
        {
          if(!TryParseDistance("1", out double number))
          {
              return true;
          }

          double log = System.Math.Log10(number);
          log = System.Math.Abs(log - System.Math.Round(log));
          return log < 0.01;
        }

        #region utilities

        public static string ToPmlFormat(this double real)
        {
            return real.ToString("0.###########", CultureInfo.InvariantCulture);
        }

        public static string ToPmlFormat(this bool value)
        {
            return value ? "true" : "false";
        }

        #endregion

        #region PrivateFields

        private static DbFormat UserDistanceFormat
        {
            get;
            set;
        }

        private static DbFormat UserAngleFormat
        {
            get;
            set;
        }

        private static DbFormat UserMassFormat
        {
            get;
            set;
        }

        #endregion
    }
}
