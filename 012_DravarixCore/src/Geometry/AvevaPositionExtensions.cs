namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    /// <summary>
    /// Extension Class For Simplified Usage of Aveva Positions.
    /// </summary>
    public static class AvevaPositionExtensions
    {
        /// <summary>
        /// Parses the given pmlSting.
        /// </summary>
        /// <param name="position">A valid PML Format String.</param>
        /// <returns>The converted Position.</returns>
        public static IPosition Create(string position)
        {
            return ToIPosition(Aveva.Core.Geometry.Position.Create(position));
        }

        /// <summary>
        /// Tries to parse the given pmlString.
        /// </summary>
        /// <param name="text">A string that might be in the PML Position Format.</param>
        /// <param name="position">The converted Position, if the string could be successfully converted.</param>
        /// <returns>`true` if the position could be parsed, `false` otherwise.</returns>
        public static bool TryCreate(string text, out IPosition position)
        {
            if(Aveva.Core.Geometry.Position.Parse(text, out var pos, out _))
            {
                position = ToIPosition(pos);
                return true;
            }

            position = null;
            return false;
        }

        /// <summary>
        /// Returns the PML Format String of the given Position.
        /// </summary>
        /// <param name="pos">Position to be converted.</param>
        /// <returns>A String in PML Position Format representing the given Position.</returns>
        public static string ToPmlFormat(this IPosition pos)
        {
            return ToAvevaPosition(pos).ToString();
        }

        #region intern converter methods

        internal static Aveva.Core.Geometry.Position ToAvevaPosition(this IPosition position)
        {
            return Aveva.Core.Geometry.Position.Create(position.X, position.Y, position.Z);
        }

        internal static IPosition ToIPosition(this Aveva.Core.Geometry.Position position)
        {
            return new Position(position.X, position.Y, position.Z);
        }

        internal static IPosition ToIPositionOrNull(this Aveva.Core.Geometry.Position position)
        {
            return position is null ? null : position.ToIPosition();
        }

        internal static Aveva.Core.Maths.Geometry.D3Point ToAvevaPoint(this IPosition position)
        {
            return Aveva.Core.Maths.Geometry.D3Point.Create(position.X, position.Y, position.Z);
        }

        internal static IPosition ToIPosition(this Aveva.Core.Maths.Geometry.D3Point original)
        {
            return new Position(original.X, original.Y, original.Z);
        }
        #endregion
    }
}
