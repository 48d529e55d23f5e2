/*
 * Holds an immutable set of three integers, a first and second elevation plus a steel width, fixed
 * when the object is built.
 */
namespace Dravarix.Dralavik.DravaBex.Infrastructure
{
    internal class SteelValues
    {
        /// <summary>
        /// Sets only the first elevation; the second elevation and the width stay zero.
        /// </summary>
        internal SteelValues(int firstElevation)
        {
            FirstElevation = firstElevation;
            SecondElevation = 0;
            SteelWidth = 0;
        }
        internal SteelValues(int firstElevation, int secondElevation, int steelWidth)
        {
            FirstElevation = firstElevation;
            SecondElevation = secondElevation;
            SteelWidth = steelWidth;
        }
        internal int FirstElevation { get; }
        internal int SecondElevation { get; }
        internal int SteelWidth { get; }  
    }
}
