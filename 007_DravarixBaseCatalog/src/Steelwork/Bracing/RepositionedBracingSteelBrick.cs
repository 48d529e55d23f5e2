/*
 * Changes only where the fitting data from the base bracing build is placed. Everything else the
 * base build produces is kept.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Steelwork.Bracing
{
    public class RepositionedBracingSteelBrick : BracingSteelBrick
    {
        public RepositionedBracingSteelBrick(
            IBaseData data,
            IFamily family,
            Positioning positioning,
            IBracingConfig bracingConfig) : base(data, family, positioning, bracingConfig)
        {
            // Do nothing
        }

        protected override IAddinFittingData BuildFunc(ISteelBrickBuildContext context)
        {
            // The base build must run first because it supplies the PLineIdentifier that locates
            // the start point, and the data object whose Position is overwritten below.
            IAddinFittingData data = base.BuildFunc(context);
            IUnboundedLine zAxis = context.PreData.GetStartOfPLine(data.PLineIdentifier)
                .AsUnboundedLine(context.PreData.AttachedOrientation.Z);

            IPlane plane = new Plane(context.PreData.TouchPositionOnAttached, context.PreData.OwningPlaneNormal);

            // The fallback means Position is always replaced, even when IntersectionOrNull yields
            // null.
            data.Position = zAxis.IntersectionOrNull(plane) ?? context.PreData.TouchPositionOnAttached;

            return data;
        }
    }
}
