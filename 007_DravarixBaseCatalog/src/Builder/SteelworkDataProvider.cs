/*
 * Single shared provider. It gets base fitting data from a new BaseFittingDataProvider on each
 * call, then overwrites the position-line identifier with the attached position line for the
 * brick's positioning.
 */
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Builder
{
    public class SteelworkDataProvider : AbstractSteelworkDataProvider
    {
        public static SteelworkDataProvider Instance { get; } = new SteelworkDataProvider();

        /// <summary>
        /// The private constructor makes Instance the only object of this class.
        /// </summary>
        private SteelworkDataProvider()
        {
        }

        public override IAddinFittingData GetData(
            ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick)
        {
            return GetFittingData(context, steelBrick);
        }

        private IAddinFittingData GetFittingData(
            ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick)
        {
            var result = new BaseFittingDataProvider().GetData(context, steelBrick);

            // The cast throws InvalidCastException when the brick does not implement
            // IPositionedSteelBrick, so callers must pass positioned bricks.
            var brick = ( IPositionedSteelBrick )steelBrick;
            // Reads PreData.AttachedPoslines, so that map needs an entry for every positioning a
            // brick can have.
            result.PLineIdentifier = context.PreData.AttachedPoslines[brick.Positioning];

            return result;
        }
    }
}
