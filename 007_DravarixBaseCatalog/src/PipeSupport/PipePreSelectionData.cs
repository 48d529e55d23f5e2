/*
 * Gathers, once and at construction, the geometry and catalog data about a pipe point and its
 * owning that package selection works from. Without a profile it uses fixed sides Tos and Nar, the
 * empty owning's base width, and a single touch position stored under the wall pline. With a
 * profile it classifies which profile side faces the pipe and which runs across it, reads the
 * width and states for that side pair from the profile configuration, and collects a touch
 * position for each pline of the main side plus NA. Both paths end by deriving the center distance
 * and the clearance from the head and tail positions.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework.Inlay;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public class PipePreSelectionData : IPipePreSelectionData
  {
    public PipePreSelectionData(IPipePoint pipePoint,
      IPipeOwning owning)
    {
      PipePoint = pipePoint;
      Owning = owning;

      // Leitungsgrunddaten
      OwningType = Owning.Type;
      RoutingType = CatalogConfiguration.GetRoutingType(PipePoint.Element);
      Bore = PipePoint.Bore;
      PipeOutsideDiameter = PipePoint.PipeOutsideDiameter;
      HalfPipeOutsideDiameter = .5 * PipeOutsideDiameter;
      HeadPosition = PipePoint.Position;
      var orientation = PipePoint.Orientation;
      OwningOrientation = Owning.Orientation;
      TubingDirection = orientation.X;
      OwningPlaneNormal = orientation.Z;
      // DirectionToBase points from the pipe toward its base (the pipe point's negative Z), and
      // the later distances are measured along it.
      DirectionToBase = orientation.Z.Opposite();
      OrthogonalDirection = orientation.Y;

      // Befestigungsgrunddaten 
      OwningMajorProfileOrNull = Owning.ProfileOrNull;

      TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>();

      if (OwningMajorProfileOrNull == null)
      {
        MainOwningSide = ProfileSide.Tos;
        FirstOwningSide = ProfileSide.Nar;
        // OwningWidth stays 0 unless the owning is an EmptyPipeOwning.
        if (Owning is EmptyPipeOwning emptyOwn)
        {
          OwningWidth = emptyOwn.BaseWidth;
        }

        OwningStates = new StateSet();
        // With no profile there is no pline to ask for, so null is passed; EmptyPipeOwning accepts
        // null and returns its base position.
        TailPosition = Owning.GetTouchOn(null);
        TouchPositionsOnOwning[OwningFactory.WallPLine] = owning.GetTouchOn(null);
      }
      else
      {
        // A profiled owning's element is treated as a section element, and its cut length and
        // bounded centerline are read from it.
        OwningTrueCutLength = ((IAddinSectionElement)Owning.Element).GetCutLength();
        OwningBoundedLine = ((IAddinSectionElement)Owning.Element).AsBoundedCenterline();

        // Wenn localMirrored, geht die rechte Wand in die positive z-Richtung. Liegt das Rohr rechtsbündig an der linken Wand an, wäre der Winkel grob 180°,
        // also kein bos, weil außerhalb von 180±45. Daher wird der 180°-Winkel umgedreht.
        var ownerZ = OwningOrientation.Z;
        var sectElement = Owning.Element as IAddinSectionElement;
        if (sectElement != null && sectElement.IsLocallyMirrored)
        {
          ownerZ = OwningOrientation.Z.Opposite();
        }

        // Angle from the owning's Y to the direction toward the pipe, measured about ownerZ, in
        // degrees. Bands: [-45, 45] gives Tos, (45, 135) Nal, (-135, -45) Nar, anything else Bos.
        // So 90 gives Nal, exactly 45 gives Tos, and exactly 135 gives Bos.
        var angle = OwningOrientation.Y.OrientedAngle(DirectionToBase.Opposite(), ownerZ, 1);
        if (-45 <= angle && angle <= 45)
        {
          MainOwningSide = ProfileSide.Tos;
        }
        else if (45 < angle && angle < 135)
        {
          MainOwningSide = ProfileSide.Nal;
        }
        else if (-135 < angle && angle < -45)
        {
          MainOwningSide = ProfileSide.Nar;
        }
        else
        {
          MainOwningSide = ProfileSide.Bos;
        }

        // The across direction is the pipe's Y when it is orthogonal to ownerZ within tolerance
        // 0.5, and otherwise the tubing direction. It is classified with the same bands as the
        // main side.
        var dir2 = OrthogonalDirection.IsOrthogonalTo(ownerZ, 0.5) ? OrthogonalDirection : TubingDirection;
        var angle2 = OwningOrientation.Y.OrientedAngle(dir2, ownerZ, 1);
        if (-45 <= angle2 && angle2 <= 45)
        {
          FirstOwningSide = ProfileSide.Tos;
        }
        else if (45 < angle2 && angle2 < 135)
        {
          FirstOwningSide = ProfileSide.Nal;
        }
        else if (-135 < angle2 && angle2 < -45)
        {
          FirstOwningSide = ProfileSide.Nar;
        }
        else
        {
          FirstOwningSide = ProfileSide.Bos;
        }

        // The inner pline of the main side chooses the tail position below.
        IPLineIdentifier iPosLine = OwningMajorProfileOrNull.PLines.GetInner(MainOwningSide);

        // Width falls back to 0.0 when the side pair's states do not define it.
        OwningWidth = OwningMajorProfileOrNull.Config.GetStatesAsOwning(MainOwningSide, FirstOwningSide).GetStateOf(OwningProperties.Width, 0.0);
        OwningStates = OwningMajorProfileOrNull.Config.GetStatesAsOwning(MainOwningSide, FirstOwningSide);

        TailPosition = Owning.GetTouchOn(iPosLine);

        // One touch position per pline of the main side. NA is then added when it is missing, so
        // the profiled path always has an NA entry.
        foreach (var identifier in OwningMajorProfileOrNull.PLines.GetAll(MainOwningSide))
          TouchPositionsOnOwning[identifier] = owning.GetTouchOn(identifier);


        if (!TouchPositionsOnOwning.ContainsKey(PLineIdentifiers.NA))
          TouchPositionsOnOwning[PLineIdentifiers.NA] = owning.GetTouchOn(PLineIdentifiers.NA);
      }

      InlayCategory = pipePoint.InlayCategory;
      // Grundabgeleitete Daten
      CenterDistance = HeadPosition.DirectedDistance(DirectionToBase, TailPosition);
      // Example: center distance 80, diameter 60 and inlay thickness 5 give 80 − 30 − 5 = 45.
      // Without an inlay category the thickness counts as 0.
      PipeClearance = CenterDistance - HalfPipeOutsideDiameter - (InlayCategory?.Thickness ?? 0);
    }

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
    public IBoundedLine OwningBoundedLine { get; }
    public double LeftExcess { get; }
    public double RightExcess { get; }
    public InlayCategory InlayCategory { get; }
    public StateSet PreSelectionStates { get; set; }

    public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }
  }
}
