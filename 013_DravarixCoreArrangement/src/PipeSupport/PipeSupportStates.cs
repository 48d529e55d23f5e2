/*
 * Turns pre-selection data into a state set describing the support: its routing kind, pipe sizes,
 * centre distance and clearance, orientation against the owning, whether it hangs or stands,
 * whether the base is empty, and the steel states of the owning.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.PipeSupport
{
  public class PipeSupportStates
  {
    public StateSet States { get; } = new StateSet();

    public PipeSupportStates(IPipePreSelectionData dat)
    {
      // Routing types without a case here add no support-kind state.
      switch (dat.RoutingType)
      {
        case RoutingType.PipeRouting:
          States.Add(PipeSupportProperties.PipeSupport);
          break;
        case RoutingType.HvacRouting:
          States.Add(PipeSupportProperties.HvacSupport);
          break;
        case RoutingType.CableTrayRouting:
          States.Add(PipeSupportProperties.CableTraySupport);
          break;
        case RoutingType.CableWayRouting:
          States.Add(PipeSupportProperties.CableWaySupport);
          break;
      }

      States.Add(PipeSupportProperties.Bore.GetState(dat.Bore));
      States.Add(PipeSupportProperties.OutsideDiameter.GetState(dat.PipeOutsideDiameter));
      // The inlay sits on both sides of the pipe. For example, an outside diameter of 100 with an
      // inlay of 5 gives 110.
      States.Add(PipeSupportProperties.OutsideDiameterWithInlay.GetState(dat.PipeOutsideDiameter + 2 * (dat.InlayCategory?.Thickness ?? 0)));
      States.Add(PipeSupportProperties.Centerline.GetState(dat.CenterDistance));

      // A non-steel owning always gets this flag. A steel owning gets it only when the tubing is
      // orthogonal to the owning Z within a tolerance of 5.
      if (!dat.OwningType.IsPartlyIn(OwningType.Steel) ||
          dat.TubingDirection.IsOrthogonalTo(dat.OwningOrientation.Z, 5)) States.Add(PipeSupportProperties.OrthogonalOriented);
      // The same rule as above, but it tests for tubing along the owning Z within a tolerance of
      // 10, so a non-steel owning carries both flags.
      if (!dat.OwningType.IsPartlyIn(OwningType.Steel) ||
          dat.TubingDirection.IsAlmostSameOrOpposite(dat.OwningOrientation.Z, 10)) States.Add(PipeSupportProperties.ParallelOriented);
      States.Add(PipeSupportProperties.PipeClearance.GetState(dat.PipeClearance));

      // Hanging needs the base within 5 of straight up, while standing below allows up to 20 from
      // straight down.
      if (dat.DirectionToBase.Angle(Direction.Up, 1) < 5) States.Add(PipeSupportProperties.IsHanging);
      if (dat.DirectionToBase.Angle(Direction.Down, 1) < 20) States.Add(PipeSupportProperties.IsStanding);

      // Only an exact EmptyElement type counts as empty, not a combined type.
      if (dat.OwningType == OwningType.EmptyElement) States.Add(PipeSupportProperties.BaseIsEmpty);

      States.Add(SteelStates.GetStatesForOwning(dat));
    }
  }
}
