/*
 * Prepares a fitting for a steel brick. It takes the next fitting from the build context, runs a
 * replaceable cleanup hook on it, copies the brick's catalog spec, places it at the touch position
 * and sets its orientation from the connection side. The connector and steelwork builders call
 * Build first and then set the positioning line and design parameters on the result.
 */
using System;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Core.Arrangement.Builder {
    public class BaseFittingBuilder {
        #region Public Properties

        /// <summary>
        /// Static, so one hook is shared by all instances; it defaults to doing nothing and runs on
        /// each fitting before anything else is set.
        /// </summary>
        public static Action<IFittingLike> FittingCleanup { get; set; } = _ => { };

        #endregion Public Properties

        #region Public Methods

        public IFittingLike Build(ISteelBrickBuildContext context, IDataBrick steelBrick) {
            var fitting = context.GetNextFitting();
            FittingCleanup(fitting);
            // The spec is copied only when the cached spec is not the missing marker; otherwise
            // the fitting keeps the spec it already had.
            if (!(steelBrick.Data.GetCachedCatSpec() is MissingCachedCatSpec)) {
                fitting.CatSpec = steelBrick.Data.GetCatSpec();
            }
            fitting.SetPosition(context.PreData.Side, GetPosition(context, steelBrick, context.PackageData.AdapterPlateThickness));
            // Right-side connections get the inverted orientation, and every other side gets the
            // normal one.
            if (context.PreData.Side.IsPartlyIn(ConnectionSide.AnyRight)) {
                fitting.SetInvertedOrientation();
            } else {
                fitting.SetNormalOrientation();
            }
            return fitting;
        }

        /// <summary>
        /// Shifts the touch position by the given offset, such as the adapter plate thickness. A
        /// central brick moves along the attached Z axis on the left side and against it on the
        /// right side. An adapter brick moves along the owning Z axis at the start or end. A zero
        /// offset, or any other case, returns the touch position unchanged. For example, offset 10
        /// on a right-side central brick moves 10 along the opposite of attached Z.
        /// </summary>
        public static IPosition GetPosition(ISteelBrickBuildContext context, IDataBrick steelBrick, double offset) {
            var fittingPosition = context.PreData.TouchPositionOnAttached;
            IDirection offsetDirection = null;
            if (Math.Abs(offset) > 0) {
                if (steelBrick is CentralSteelBrick) {
                    // Left is tested first, so a side that is partly both left and right takes the
                    // left direction.
                    if (context.PreData.Side.IsPartlyIn(ConnectionSide.AnyLeft)) {
                        offsetDirection = context.PreData.AttachedOrientation.Z;
                    } else if (context.PreData.Side.IsPartlyIn(ConnectionSide.AnyRight)) {
                        offsetDirection = context.PreData.AttachedOrientation.Z.Opposite();
                    }
                } else if (steelBrick is AdapterSteelBrick && context.PreData.Side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.End)) {
                    offsetDirection = context.PreData.OwningOrientation.Z;
                }
            }
            if (offsetDirection != null) {
                fittingPosition = fittingPosition.Offset(offsetDirection, offset);
            }
            return fittingPosition;
        }

        #endregion Public Methods
    }
}
