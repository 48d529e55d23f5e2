/*
 * Builds a plain steelwork fitting: the base fitting, a positioning line chosen by the brick's
 * positioning, and no design parameters.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.ConnectionPoint;

namespace Dravarix.Core.Arrangement.Builder {
    public class SteelworkBuilder {
        #region Public Methods

        public IFittingLike Build(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick) {
            var fitting = new BaseFittingBuilder().Build(context, steelBrick);
            fitting.PositioningLine = fitting.OwningSection.PLines[context.PreData.AttachedPoslines[steelBrick.Positioning]];
            // Cleared rather than replaced, so values left on the fitting from earlier do not
            // remain.
            fitting.DesignParameter.Clear();
            return fitting;
        }

        #endregion Public Methods
    }
}
