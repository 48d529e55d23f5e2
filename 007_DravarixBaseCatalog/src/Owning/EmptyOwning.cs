/*
 * Models an owning that has no real element or profile behind it, either a plain base under a pipe
 * support or the free end of a steel section at a joint. EmptyOwning fixes Type to None, which is
 * what IsEmptyOwning checks, returns null for Element and ProfileOrNull, and always reports itself
 * valid. Subclasses supply only the orientation and the touch position. EmptyPipeOwning answers
 * both from the pipe point and a stored base position. EmptySteelOwning derives both from the
 * attached section's start or end, chosen from the joint's base side.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Owning
{
  public abstract class EmptyOwning : IOwning
  {
    protected EmptyOwning()
    {
      Type = OwningType.None;
    }

    public abstract IOrientation Orientation { get; }
    public ConnectionSide Side { get; protected set; }
    public OwningType Type { get; }
    public IAddinElement Element => null;
    public IProfile ProfileOrNull => null;
    /// <summary>
    /// Any read throws InvalidOperationException, so callers must test ProfileOrNull or Type before
    /// touching plines; PipePreSelectionData branches on ProfileOrNull for this reason.
    /// </summary>
    public IPLines PLines => throw new InvalidOperationException(@"Empty Ownings do not have any pLines");

    public abstract IPosition GetTouchOn(IPLineIdentifier identifier);

    public bool IsValid()
    {
      return true;
    }
  }

  public class EmptyPipeOwning : EmptyOwning, IPipeOwning
  {
    /// <summary>
    /// The clamping width is kept as BaseWidth, which PipePreSelectionData uses as the owning width
    /// when there is no profile.
    /// </summary>
    public EmptyPipeOwning(IPipePoint pipePoint, IPosition basePosition, PipeBaseType baseType, double clampingWidth)
    {
      PipePoint = pipePoint;
      BasePosition = basePosition;
      Side = ConnectionSide.PipeSupport;
      BaseWidth = clampingWidth;
      PipeBaseType = baseType;
    }

    private IPipePoint PipePoint { get; }
    public IPosition BasePosition { get; set; }
    public double BaseWidth { get; set; }
    public PipeBaseType PipeBaseType { get; set; }

    public override IOrientation Orientation => PipePoint.Orientation;

    /// <summary>
    /// The identifier does not change the result: anything other than null or the resolver's NA
    /// line is only logged at debug level, and the base position is returned either way.
    /// </summary>
    public override IPosition GetTouchOn(IPLineIdentifier identifier)
    {
      // identifier can be null
      if (identifier != null && !identifier.Equals(CatalogConfiguration.PLineResolver.NA))
      {
        DravarixLog.Debug(string.Format("Unexpected identifier: »{0}« instead of »null« or »NA«", identifier));
      }
      return BasePosition;
    }
  }

  internal class EmptySteelOwning : EmptyOwning, ISteelOwning
  {
    public EmptySteelOwning(IAddinSectionElement attached, IAddinJointElement joint)
    {
      Attached = attached;
      Joint = joint;

      // IsStart is true when the base side contains Start. Side keeps only the bits of the base
      // side that also lie in Cap (bitwise AND).
      var baseSide = ConnectionSideHelpers.GetBaseSide(Joint);
      IsStart = baseSide.IsPartlyIn(ConnectionSide.Start);
      Side = baseSide & ConnectionSide.Cap;
    }

    private IAddinSectionElement Attached { get; }
    public IAddinJointElement Joint { get; }
    private bool IsStart { get; }

    public override IOrientation Orientation
    {
      get
      {
        var orientation = Attached.Orientation;
        // Built from the attached section's Y and Z axes, with Z reversed at the end side, so the
        // start and the end of one section get opposed orientations.
        return OrientationFactory.CreateWithZY(orientation.Y, IsStart ? orientation.Z : orientation.Z.Opposite());
      }
    }

    public override IPosition GetTouchOn(IPLineIdentifier identifier)
    {
      // identifier can be null
      if (identifier != null && !identifier.Equals(CatalogConfiguration.PLineResolver.NA))
      {
        DravarixLog.Debug(string.Format("Unexpected identifier: »{0}« instead of »null« or »NA«", identifier));
      }
      // Returns the start or end point of the attached section's NA pline, following IsStart; the
      // identifier only feeds the debug log above.
      return IsStart ? Attached.PLines.NA.Start : Attached.PLines.NA.End;
    }

    public override string ToString()
    {
      return string.Format("{0} of {1}", IsStart ? "Start" : "End", Attached);
    }
  }
}
