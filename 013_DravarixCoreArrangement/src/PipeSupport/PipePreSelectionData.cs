/*
 * Collects, in one constructor pass, the geometry and owning facts needed to pick a pipe support.
 * Directions come from the pipe point's orientation: X is the tubing, Z points away from the base,
 * and Y is orthogonal to both. With a profiled owning, the owning side facing the pipe and a
 * secondary side are classified by angle, and these choose the profile states, the width and the
 * touch points. Without a profile, defaults are used and the single touch point is stored under
 * the wall key. Finally it derives the centre distance to the base and the clear gap left under
 * the pipe and its inlay.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework.Inlay;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.PipeSupport
{
  public class PipePreSelectionData : IPipePreSelectionData, IOwningData
  {
    protected IPipePoint PipePoint { get; }

    protected IPipeOwning Owning { get; }

    public RoutingType RoutingType { get; }

    public double Bore { get; }

    public double PipeOutsideDiameter { get; }

    public double HalfPipeOutsideDiameter { get; }

    public IPosition HeadPosition { get; }

    public IPosition TailPosition { get; }

    public IOrientation OwningOrientation { get; }

    public IDirection TubingDirection { get; }

    public IDirection DirectionToBase { get; }

    public IDirection OrthogonalDirection { get; }

    public IDirection OwningPlaneNormal { get; }

    public ProfileSide MainOwningSide { get; }

    public ProfileSide FirstOwningSide { get; }

    public double CenterDistance { get; }

    public double PipeClearance { get; }

    public IProfile OwningMajorProfileOrNull { get; }

    public double OwningWidth { get; }

    public OwningType OwningType { get; }

    public StateSet OwningStates { get; }

    public double OwningTrueCutLength { get; }

    public double LeftExcess { get; }

    public double RightExcess { get; }

    public InlayCategory InlayCategory { get; }

    public StateSet PreSelectionStates { get; set; }

    public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }



    /// <summary>
    /// PreSelectionStates is left unset here and is filled in by a later caller.
    /// </summary>
    public PipePreSelectionData(
      IPipePoint pipePoint,
      IPipeOwning owning)
    {
      PipePoint = pipePoint;
      Owning = owning;

      OwningType = Owning.Type;
      RoutingType = Routing.GetRoutingType(PipePoint.Element);
      Bore = PipePoint.Bore;
      PipeOutsideDiameter = PipePoint.PipeOutsideDiameter;
      HalfPipeOutsideDiameter = 0.5 * PipeOutsideDiameter;
      HeadPosition = PipePoint.Position;

      var tubingOrientation = PipePoint.Orientation;
      OwningOrientation = Owning.Orientation;
      TubingDirection = tubingOrientation.X;
      OwningPlaneNormal = tubingOrientation.Z;
      DirectionToBase = tubingOrientation.Z.Opposite();
      OrthogonalDirection = tubingOrientation.Y;

      OwningMajorProfileOrNull = Owning.ProfileOrNull;
      
      TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>();

      // The no-profile branch leaves OwningTrueCutLength at 0, and OwningWidth is 0 unless the
      // owning is an EmptyPipeOwning.
      if (OwningMajorProfileOrNull is null)
      {
        MainOwningSide = ProfileSide.Front;
        FirstOwningSide = ProfileSide.Left;
        if (Owning is EmptyPipeOwning emptyPipeOwning) OwningWidth = emptyPipeOwning.BaseWidth;
        OwningStates = new StateSet();
        TailPosition = Owning.GetTouchOn(null);
        TouchPositionsOnOwning[OwningFactory.WallPLine] = owning.GetTouchOn(null);
      }
      else
      {
        // Requires the owning element to be an IAddinSectionElement; otherwise the cast throws.
        OwningTrueCutLength = ((IAddinSectionElement)Owning.Element).GetCutLength();

        // Locally mirrored straight sections have their Z flipped, so the side classification
        // below still matches their visible geometry.
        IDirection owningZAxis = Owning.Element is IStraightStructuralGenericSection f && f.LocallyMirrored
                                   ? OwningOrientation.Z.Opposite()
                                   : OwningOrientation.Z;

        // This is the angle about the owning Z from the owning Y to the direction from base to
        // pipe. It is bucketed by quarter turn: [-45,45] is Front, (45,135) is Right, (-135,-45)
        // is Left, and anything else, including exactly ±135, is Back. For example, 90 gives
        // Right.
        double aMain = OwningOrientation.Y.OrientedAngle(DirectionToBase.Opposite(), owningZAxis, 1);
        if (-45 <= aMain && aMain <= 45) MainOwningSide = ProfileSide.Front;
        else if (45 < aMain && aMain < 135) MainOwningSide = ProfileSide.Right;
        else if (-135 < aMain && aMain < -45) MainOwningSide = ProfileSide.Left;
        else MainOwningSide = ProfileSide.Back;

        //Orthogonal Direction is the one containing the most suggested information on the pipe-axis related to the owning orientation
        IDirection owningSelectionRelevantAxis = OrthogonalDirection.IsOrthogonalTo(owningZAxis, 0.5)
                                                   ? OrthogonalDirection
                                                   : TubingDirection;

        // The same buckets as for the main side, applied to the chosen pipe axis instead.
        double aFirst = OwningOrientation.Y.OrientedAngle(owningSelectionRelevantAxis, owningZAxis, 1);
        if (-45 <= aFirst && aFirst <= 45) FirstOwningSide = ProfileSide.Front;
        else if (45 < aFirst && aFirst < 135) FirstOwningSide = ProfileSide.Right;
        else if (-135 < aFirst && aFirst < -45) FirstOwningSide = ProfileSide.Left;
        else FirstOwningSide = ProfileSide.Back;

        // The tail is the touch on the main side's inner line, so centre distance and clearance
        // are measured to that face.
        IPLineIdentifier pLine = OwningMajorProfileOrNull.PLines.GetInner(MainOwningSide);

        // Width and states both come from the profile configuration for the same main and first
        // side pair.
        OwningWidth = OwningMajorProfileOrNull.Config.GetStatesAsOwning(MainOwningSide, FirstOwningSide).GetStateOf(OwningProperties.Width);
        OwningStates = OwningMajorProfileOrNull.Config.GetStatesAsOwning(MainOwningSide, FirstOwningSide);

        TailPosition = Owning.GetTouchOn(pLine);

        // Records a touch position for every line on the main side, not only the inner one.
        foreach (var p in OwningMajorProfileOrNull.PLines.GetAll(MainOwningSide)) TouchPositionsOnOwning[p] = owning.GetTouchOn(p);
      }

      // Only PipePipePoint carries an inlay; other points leave this null, and thickness then
      // counts as 0.
      InlayCategory = (pipePoint as PipePipePoint)?.InlayCategory;

      CenterDistance = HeadPosition.DirectedDistance(DirectionToBase, TailPosition);
      // For example, a centre distance of 150, an outside diameter of 100 and an inlay of 5 give
      // 150 - 50 - 5 = 95.
      PipeClearance = CenterDistance - HalfPipeOutsideDiameter - (InlayCategory?.Thickness ?? 0);
    }
  }
}
