/*
 * Holds one shared reader for each stored quantity. Each reader is tied to an attribute name and,
 * for array readers, to a position in that attribute. Several readers share a name and differ only
 * by index, so one attribute yields several values.
 */
using Dravarix.Core.Elements;

namespace Dravarix.Dralavik.DravaBex.Infrastructure
{
    internal static class Udas
    {
        internal static IUda<double> StaticLoad = new DoubleUda(":USTSTATLOAD");

        /// <summary>
        /// UdaValues uses entry 2 of :USTFORCES as the static load of restraints.
        /// </summary>
        internal static IUda<double> ForcesLast = new DoubleArrayUda(":USTFORCES", 2);
        internal static IUda<double> StaticHydroLoad = new DoubleUda(":USTTESTLOAD");

        internal static IUda<double> DynamicLoadH = new DoubleArrayUda(":USTDYNLOADS", 0);
        internal static IUda<double> DynamicLoadHZ = new DoubleArrayUda(":USTDYNLOADS", 1);
        internal static IUda<double> DynamicLoadHS = new DoubleArrayUda(":USTDYNLOADS", 2);

        /// <summary>
        /// The five movement components come from entries 0 to 4 of :USTMOVEMENT.
        /// </summary>
        internal static IUda<double> MovementLateral = new DoubleArrayUda(":USTMOVEMENT", 0);
        internal static IUda<double> MovementHorizontal = new DoubleArrayUda(":USTMOVEMENT", 1);
        internal static IUda<double> MovementVertical = new DoubleArrayUda(":USTMOVEMENT", 2);
        internal static IUda<double> MovementPositive = new DoubleArrayUda(":USTMOVEMENT", 3);
        internal static IUda<double> MovementNegative = new DoubleArrayUda(":USTMOVEMENT", 4);

        /// <summary>
        /// The steel readers return double? and are not read by UdaValues.
        /// </summary>
        internal static IUda<double?> FirstSteelElevation = new DoubleNullArrayUda(":USTSTEELELEV", 0);
        internal static IUda<double?> SecondSteelElevation = new DoubleNullArrayUda(":USTSTEELELEV", 1);
        internal static IUda<double?> SteelWidth = new DoubleNullUda(":USTDISTROD");
    }
}
