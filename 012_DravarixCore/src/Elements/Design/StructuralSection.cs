/*
 * Wraps a section element so callers can read and write its ends, cut planes, positioning lines,
 * joints and catalogue-derived dimensions through typed properties. Most properties read or write
 * a database attribute on every access, so nothing is cached between calls. The start and end
 * joints are stored as attributes, while the master joint, passing joints and connected elements
 * are kept in UDAs whose setters write only on a writable element. CreateJoint builds a primary
 * node under the section's owner and wires the new joint to the requested side, and Reconstitute
 * uses it to replace unusable end joints. Rotation about the section axis is held as the beta
 * angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Converter;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Geometry;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Design
{
  internal class StructuralSection : StructuralCatalogDefinedElement, IStructuralSection
  {
    public StructuralSection(DbElement element)
      : base(element, DbElementTypeInstance.SCTN)
    {
    }

    public string Description => DbElement.GetString(DbAttributeInstance.DESC);

    public IPLine JoiningLine
    {
      get
      {
        // JLIN holds a text name; the resolver turns it into an identifier that indexes a newly
        // built PLines view, and the setter writes back only the PLineId.
        var pLineId = AvevaPLineResolver.Instance.GetPLineIdentifier(DbElement.GetString(DbAttributeInstance.JLIN));
        return PLines[pLineId];
      }
      set => DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Identifier.PLineId);
    }

    public override IPosition Position
    {
      // Position is an alias of the start position, so setting it moves only POSS and leaves the
      // end position where it was.
      get => StartPosition;
      set => StartPosition = value;
    }

    public override IOrientation Orientation
    {
      get => base.Orientation;
      set => base.Orientation = value;
    }

    public IPosition StartPosition
    {
      get => DbElement.GetWorldPosition(DbAttributeInstance.POSS);
      // The end setters are private; SetPosition is the public way to move the section.
      private set => DbElement.SetWorldPosition(DbAttributeInstance.POSS, value);
    }

    public IPosition EndPosition
    {
      get => DbElement.GetWorldPosition(DbAttributeInstance.POSE);
      private set => DbElement.SetWorldPosition(DbAttributeInstance.POSE, value);
    }

    /// <summary>
    /// Direction is taken from the orientation's Z axis, not computed from the two end positions.
    /// </summary>
    public IDirection Direction => Orientation.Z;

    /// <summary>
    /// Recomputed from both stored world positions on each read.
    /// </summary>
    public double Length => StartPosition.Distance(EndPosition);

    public bool IsLocallyMirrored => false;

    public string GenericType
    {
      get => DbElement.GetString(DbAttributeInstance.GTYP);
      private set => DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
    }

    public IDirection StartCutNormal
    {
      get => PlaneNormalAtStart;
      set => PlaneNormalAtStart = value;
    }

    public IDirection EndCutNormal
    {
      get => PlaneNormalAtEnd;
      set => PlaneNormalAtEnd = value;
    }

    private IDirection PlaneNormalAtStart
    {
      get => DbElement.GetWorldDirection(DbAttributeInstance.DRNS);
      set => DbElement.SetWorldDirection(DbAttributeInstance.DRNS, value);
    }

    private IDirection PlaneNormalAtEnd
    {
      get => DbElement.GetWorldDirection(DbAttributeInstance.DRNE);
      set => DbElement.SetWorldDirection(DbAttributeInstance.DRNE, value);
    }

    public IPLine JustificationLine
    {
      get
      {
        var pLineId = AvevaPLineResolver.Instance.GetPLineIdentifier(DbElement.GetString(DbAttributeInstance.JUSL));
        return PLines[pLineId];
      }
      set => DbElement.SetAttribute(DbAttributeInstance.JUSL, value.Identifier.PLineId);
    }

    /// <summary>
    /// A new SctnPLines view over the element is built on every access.
    /// </summary>
    public IPLines PLines => new SctnPLines(DbElement, this);

    public IAddinJointElement StartJoint
    {
      get => DbElement.GetElement<IAddinJointElement>(DbAttributeInstance.JOIS);
      // The value is cast to IJointLike before it is stored, so a joint that does not implement it
      // throws InvalidCastException.
      set => DbElement.SetAttribute(DbAttributeInstance.JOIS, (IJointLike)value);
    }

    public IAddinJointElement EndJoint
    {
      get => DbElement.GetElement<IAddinJointElement>(DbAttributeInstance.JOIE);
      set => DbElement.SetAttribute(DbAttributeInstance.JOIE, (IJointLike)value);
    }

    public IAddinJointElement MasterJointOrNull
    {
      get => ConstructionUdas.MasterUda(this).GetOrNullAfterRepair();
      set => ConstructionUdas.MasterUda(this).Set(value);
    }

    public IEnumerable<IAddinJointElement> PassingJoints
    {
      get => ConstructionUdas.LinksUda(this).GetValidAfterRepair();
      set
      {
        // Without write rights the assigned joints are discarded and only a warning is logged.
        if (IsWritable)
        {
          // A null value is passed to SetOrClear as null rather than as an empty array.
          ConstructionUdas.LinksUda(this).SetOrClear(value?.ToArray());
        }
        else
        {
          DravarixLog.Warning($"Missing write rights on {Name}. Some functions might not as expected.");
        }
      }
    }

    public IEnumerable<IAddinAttaElement> ConnectedAttas
    {
      get => ConstructionUdas.AttasUda(this).GetValidAfterRepair();
      set
      {
        if (IsWritable)
        {
          ConstructionUdas.AttasUda(this).SetOrClear(value?.ToArray());
        }
        else
        {
          DravarixLog.Warning($"Missing write rights on {Name}. Some functions might not as expected.");
        }
      }
    }

    public IAddinSupportElement Support => CatalogConfiguration.GetSupportOrNull(this, true);

    public IAddinShapeElement ShapeOrNull => CatalogConfiguration.GetShapeOrNull(this);

    public double TrueCutLength => DbElement.GetDouble(DbAttributeInstance.TCTL).FixNoTrueCutLengthBug();

    /// <summary>
    /// Reads the same attribute with the same correction as TrueCutLength.
    /// </summary>
    public double TrueCutLengthWithoutWarnings => DbElement.GetDouble(DbAttributeInstance.TCTL).FixNoTrueCutLengthBug();

    public double Depth => this.GetDepth();

    public double Width => this.GetWidth();

    public double FlangeThickness => this.GetFlangeThickness();

    public double WebThickness => this.GetWebThickness();

    public NormProfileType NormProfileType => this.GetNormProfileType();

    /// <summary>
    /// Only members that implement IFittingLike are returned, filtered lazily on enumeration.
    /// </summary>
    public IEnumerable<IFittingLike> AvevaFittings => Members.OfType<IFittingLike>();

    private double BetaAngle
    {
      get => DbElement.GetDouble(DbAttributeInstance.BANG);
      // Values above 180 are stored 360 lower, e.g. 270 becomes -90. Values of 180 or less are
      // stored unchanged.
      set => DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180 ? value - 360 : value);
    }

    public void Reconstitute()
    {
      // Only joints that are not usable are replaced, and each replacement is created with no
      // owning element.
      if (!StartJoint.IsUsable())
      {
        // This creates a joint.
        CreateJoint(null, ConnectionSide.AnyStart);
      }

      if (!EndJoint.IsUsable())
      {
        // This creates a joint.
        CreateJoint(null, ConnectionSide.AnyEnd);
      }
    }

    public void SetPosition(
      IPosition start,
      IPosition end,
      IDirection topDirection = null)
    {
      StartPosition = start;
      EndPosition = end;

      // When topDirection is null, the beta angle is left as it was.
      if (topDirection != null)
      {
        RotateTopTowards(topDirection);
      }
    }

    protected override void OnSpecificationComponentSet(ICatSpec value)
    {
      // A null specification clears the generic type to an empty string.
      GenericType = value?.GenericTypeOrEmpty ?? string.Empty;
    }

    public IAddinJointElement CreateJoint(IAddinElement owning, ConnectionSide side)
    {
      // The primary node is added as the last member of the section's owner, not of the section
      // itself.
      var pNode = ((Element)Owner).CreateAsLastMember<IPrimaryNode>(DbElementTypeInstance.PNODE);
      var pJoint = pNode.CreatePrimaryJoint();

      // Start flags are tested before end flags. A side carrying neither becomes a passing joint
      // appended to the existing list.
      if (side.IsPartlyIn(ConnectionSide.AnyStart))
      {
        StartJoint = pJoint;
      }
      else if (side.IsPartlyIn(ConnectionSide.AnyEnd))
      {
        EndJoint = pJoint;
      }
      else
      {
        // The joint goes through the PassingJoints setter, so on a non-writable section it is
        // created but never linked.
        PassingJoints = PassingJoints.Concat(Enumerable.Repeat(pJoint, 1));
      }

      pJoint.OwningOrNull = owning;
      pJoint.Blueprint = CutbackJointProvider.DefaultCutbackBlueprint;

      // Mid-span sides keep whatever cut setting the new joint has. All other sides get the
      // fallback setting.
      if (!side.IsPartlyIn(ConnectionSide.MidHorizontal | ConnectionSide.MidVertical))
      {
        pJoint.CutSetting = CutProvider.FallbackSetting;
      }

      // Only the exact Start and End values set an orientation. Z points along the section at the
      // start and against it at the end, and Y is kept from the section.
      switch (side)
      {
        case ConnectionSide.Start:
          pJoint.Orientation = OrientationFactory.CreateWithZY(Direction, Orientation.Y);
          break;
        case ConnectionSide.End:
          pJoint.Orientation =
            OrientationFactory.CreateWithZY(Direction.Opposite(), Orientation.Y);
          break;
      }

      return pJoint;
    }

    public IFittingLike CreateFittingLike()
    {
      return this.CreateAsLastMember<IFittingLike>(DbElementTypeInstance.FITTING);
    }

    public double GetCutLength()
    {
      return this.FastTrueCutLength();
    }

    public void RotateTopTowards(IDirection direction)
    {
      if (direction == null)
      {
        throw new ArgumentNullException(nameof(direction));
      }

      // A direction that is not orthogonal within the 0.5 tolerance leaves the rotation unchanged
      // after the warning.
      if (!Direction.IsOrthogonalTo(direction, 0.5))
      {
        DravarixLog.Warning("Direction should be orthogonal to section direction");
        return;
      }

      // The angle is written absolutely rather than added to the old rotation. The beta angle is
      // zeroed first, and Y is then measured about the section direction towards the target.
      BetaAngle = 0;
      BetaAngle = Orientation.Y.OrientedAngle(direction, Direction, 1);
    }

    public void RotateBy(double rotation)
    {
      // Adds to the current angle and relies on the setter's wrapping, e.g. 170 + 30 = 200 is
      // stored as -160.
      BetaAngle += rotation;
    }
  }
}
