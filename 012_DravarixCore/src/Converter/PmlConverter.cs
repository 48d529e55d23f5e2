/*
 * Holds the user's distance, angle and mass display formats, loaded once when the class is first
 * used and again on each Update call. Update reads the named formats, checks that distance and
 * angle formatting works on zero, and sets each format's units to its dimension's current units.
 * If any step throws, all three formats are rebuilt from the length, angle and mass dimensions.
 * The metric checks and the distance converter rely on these formats.
 */
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Core.Events;
using Dravarix.Core.PmlNet;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Converter;

public static class PmlConverter
{
    internal static DbFormat UserDistanceFormat { get; private set; }
    internal static DbFormat UserAngleFormat { get; private set; }
    private static DbFormat UserMassFormat { get; set; }

    static PmlConverter()
    {
        Update();
    }

    public static void Update()
    {
        try
        {
            UserDistanceFormat = DbFormat.GetFormat("DISTANCEFMT");
            UserAngleFormat = DbFormat.GetFormat("ANGLEFMT");
            UserMassFormat = DbFormat.GetFormat("MASSFMT");

            // ReSharper disable once ObjectCreationAsStatement
            0.0.FormatAsDistance();
            // ReSharper disable once ObjectCreationAsStatement
            0.0.FormatAsAngle();

            UserDistanceFormat.Units = UserDistanceFormat.Dimension.CurrentUnits;
            UserAngleFormat.Units = UserAngleFormat.Dimension.CurrentUnits;
            UserMassFormat.Units = UserMassFormat.Dimension.CurrentUnits;
        }
        catch
        {
            // Even formats that were set before the failure are replaced, so the three formats are
            // always rebuilt together.
            UserDistanceFormat = DbFormat.Create();
            UserAngleFormat = DbFormat.Create();
            UserMassFormat = DbFormat.Create();
            UserDistanceFormat.Dimension = DbDoubleDimension.GetDimension(DbDimension.LENGTH);
            UserAngleFormat.Dimension = DbDoubleDimension.GetDimension(DbDimension.ANGLE);
            UserMassFormat.Dimension = DbDoubleDimension.GetDimension(DbDimension.MASS);
            UserDistanceFormat.Units = UserDistanceFormat.Dimension.CurrentUnits;
            UserAngleFormat.Units = UserAngleFormat.Dimension.CurrentUnits;
            UserMassFormat.Units = UserMassFormat.Dimension.CurrentUnits;
        }
    }

    /// <summary>
    /// DEFAULT units count as metric, along with millimetres.
    /// </summary>
    public static bool DefaultDistanceFormatIsMetric => new[] { DbUnits.DEFAULT, DbUnits.MM, DbUnits.MILLIMETRES }.Contains(UserDistanceFormat.Units.StandardUnits);

    public static bool DefaultMassFormatIsMetric => new[] { DbUnits.DEFAULT, DbUnits.KG }.Contains(UserMassFormat.Units.StandardUnits);

    public static string ToPmlFormat(this bool value)
    {
        // This gives the lowercase words true and false.
        return value ? "true" : "false";
    }
}
