/*
 * Translates a pipe point's pre-selection data into the state set that package filters test. It
 * adds a routing-type marker, bore and outside diameters, orientation markers relative to the
 * owning, clearance and centre distance, one placement category, an empty-owning marker and the
 * steel states of the owning. All states are added in the constructor, and the instance only
 * exposes the result.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.PipeSupport
{
    public class PipeSupportStates
    {
        public StateSet States { get; } = new StateSet();

        public PipeSupportStates(IPipePreSelectionData dat)
        {
            switch (dat.RoutingType) {
                case RoutingType.Pipe:
                    States.Add(PipeSupportProperties.PipeSupport);
                    break;
                case RoutingType.Hvac:
                    States.Add(PipeSupportProperties.HvacSupport);
                    break;
                case RoutingType.CableTray:
                    States.Add(PipeSupportProperties.CableTraySupport);
                    break;
                case RoutingType.CableWay:
                    States.Add(PipeSupportProperties.CableWaySupport);
                    break;
            }

            // Location columns and widths
            States.Add(PipeSupportProperties.Bore.GetState(dat.Bore));
            States.Add(PipeSupportProperties.OutsideDiameter.GetState(dat.PipeOutsideDiameter));
            // Inlay thickness counts on both sides, so an outside diameter of 60 with an inlay
            // thickness of 3 gives 66. Without an inlay category the value equals the plain
            // outside diameter.
            States.Add(PipeSupportProperties.OutsideDiameterWithInlay.GetState(dat.PipeOutsideDiameter + 2 * (dat.InlayCategory?.Thickness ?? 0)));

            // Location orientation columns
            if (!dat.OwningType.IsPartlyIn(OwningType.Section) || dat.TubingDirection.IsOrthogonalTo(dat.OwningOrientation.Z, 5)) {
                States.Add(PipeSupportProperties.OrthogonalOriented);
            }
            if (!dat.OwningType.IsPartlyIn(OwningType.Section) || dat.TubingDirection.IsAlmostSameOrOpposite(dat.OwningOrientation.Z, 10)) {
                States.Add(PipeSupportProperties.ParallelOriented);
            }

            // Location height columns
            States.Add(PipeSupportProperties.PipeClearance.GetState(dat.PipeClearance));
            States.Add(PipeSupportProperties.Centerline.GetState(dat.CenterDistance));

            // Pipe orientation columns
            if (dat.DirectionToBase.Angle(Direction.Up, 1) <= 5) {
                States.Add(PipeSupportProperties.IsHanging);
            }
            else if (dat.DirectionToBase.Angle(Direction.Down, 1) <= 20) {
                States.Add(PipeSupportProperties.IsStanding);
            }
            else if (dat.TubingDirection.AbsAngle(Direction.Up, 1) <= 20) {
                States.Add(PipeSupportProperties.IsDownpipe);
            }
            else {
                States.Add(PipeSupportProperties.IsUnusual);
            }

            // Owning columns
            if (dat.OwningType == OwningType.None) {
                States.Add(PipeSupportProperties.BaseIsEmpty);
            }

            // ConnectionPoint parameters representing steel
            States.Add(SteelStates.GetStatesForOwning(dat));
        }
    }
}
