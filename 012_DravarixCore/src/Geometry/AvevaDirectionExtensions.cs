namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    /// <summary>
    /// Extenstion Class For Simplified Usage of Aveva Directions.
    /// </summary>
    public static class AvevaDirectionExtensions
    {
        /// <summary>
        /// Parses the given pmlSting.
        /// </summary>
        /// <param name="pmlFormat">A valid PML Format String.</param>
        /// <returns>The converted Direction.</returns>
        public static IDirection Create(string pmlFormat)
        {
            if(string.IsNullOrEmpty(pmlFormat))
            {
                throw new System.ArgumentNullException(nameof(pmlFormat));
            }

            var direction = Aveva.Core.Geometry.Direction.Create(pmlFormat);
            return new Direction(direction.East, direction.North, direction.Up);
        }

        /// <summary>
        /// Tries to parse the given pmlString.
        /// </summary>
        /// <param name="pmlFormat">A string that might be in the PML Direction Format.</param>
        /// <param name="position">The converted Direction, if the string could be successfully converted.</param>
        /// <returns><c>true</c> if the position could be parsed, <c>false</c> otherwise.</returns>
        public static bool TryCreate(string pmlFormat, out IDirection position)
        {
            if(Aveva.Core.Geometry.Direction.Parse(pmlFormat, out var direction, out _))
            {
                position = ToIDirection(direction);
                return true;
            }

            position = null;
            return false;
        }

        /// <summary>
        /// Returns the PML Format String of the given Direction.
        /// </summary>
        /// <param name="dir">Direction to be converted.</param>
        /// <returns>A String in PML Direction Format representing the given Direction.</returns>
        public static string ToPmlFormat(this IDirection dir)
        {
            return ToAvevaDirection(dir).ToString();
        }


        #region Intern Converter Methods

        internal static Aveva.Core.Geometry.Direction ToAvevaDirection(this IDirection direction)
        {
            var result = Aveva.Core.Geometry.Direction.Create();
            result.East = direction.X;
            result.North = direction.Y;
            result.Up = direction.Z;
            return result;
        }

        internal static IDirection ToIDirection(this Aveva.Core.Geometry.Direction direction)
        {
            return new Direction(direction.East, direction.North, direction.Up);
        }

        internal static Aveva.Core.Maths.Geometry.D3Vector ToAvevaVector(this IDirection direction)
        {
            return Aveva.Core.Maths.Geometry.D3Vector.Create(direction.X, direction.Y, direction.Z);
        }

        internal static IDirection ToIDirection(this Aveva.Core.Maths.Geometry.D3Vector original)
        {
            return new Direction(original.X, original.Y, original.Z);
        }

        #endregion
    }
}
