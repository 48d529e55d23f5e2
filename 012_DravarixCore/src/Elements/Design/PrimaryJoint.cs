/*
 * Wraps a PJOINT database element and exposes its attributes as typed properties. It reaches
 * related elements through the CREF reference and construction UDAs. The section stored in CREF,
 * exposed as Attached, is central: position snapping, joining-line lookup, fitting creation,
 * passing-joint registration and fitting listing all go through it. Position is kept on the owning
 * node, so reading transforms POS into world space and writing moves the node and clears DELP.
 * Orientation is written as an origin-plane direction plus a beta angle.
 */
using Dravarix.Core.Converter;
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Design
{
  internal class PrimaryJoint : StructuralCatalogDefinedElement, IPrimaryJointLike
  {
    public PrimaryJoint(DbElement dbElement)
      : base(dbElement, DbElementTypeInstance.PJOINT) { }

    public string Description
    {
      get { return DbElement.GetString(DbAttributeInstance.DESC); }
      set { DbElement.SetAttribute(DbAttributeInstance.DESC, value); }
    }

    private IPrimaryNode Owner
    {
      get { return (IPrimaryNode) base.Owner; }
    }

    public string GenericType
    {
      get { return DbElement.GetString(DbAttributeInstance.GTYP); }
      set { DbElement.SetAttribute(DbAttributeInstance.GTYP, value); }
    }

    public override IPPoints PPoints
    {
      get { return new PrimaryJointPPoints(DbElement); }
    }

    public  IPLine PositioningLine
    {
      set { }
    }

    public IPLine JoiningLine
    {
      get 
      {
        // The stored JLIN string is only a key: it is resolved to an identifier and looked up in
        // the attached section's p-lines, so the result depends on which section CREF points to.
        IPLineIdentifier identifier = AvevaPLineResolver.Instance.GetPLineIdentifier(DbElement.GetString(DbAttributeInstance.JLIN));
        return Attached.PLines[identifier];
      }
      set
      {
        DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Identifier.PLineId);
      }
    }

    public bool JFree
    {
      get { return DbElement.GetBool(DbAttributeInstance.JFRE); }
      set { DbElement.SetAttribute(DbAttributeInstance.JFRE, value); }
    }

    public void AdjustToSide(bool withOrientationCorrection)
    {
      // The position snaps to the section's neutral start or end, depending on which end this
      // joint is. A joint that is neither keeps its position but still gets the orientation
      // correction below.
      if (Equals(Attached.StartJoint))
      {
        SetPosition(Attached.GetNeutralStart());
      }
      else if (Equals(Attached.EndJoint))
      {
        SetPosition(Attached.GetNeutralEnd());
      }

      if (!withOrientationCorrection)
      {
        return;
      }

      // The start joint takes the section's Z axis as is, and any other joint takes it reversed. Y
      // always follows the section.
      var directInSection = Equals(Attached.StartJoint);
      var sectionOrientation = Attached.Orientation;
      Orientation = OrientationFactory.CreateWithZY(
        directInSection ? sectionOrientation.Z : sectionOrientation.Z.Opposite(),
        sectionOrientation.Y);
    }

    public void SetPosition(IPosition position)
    {
      // A null position throws ArgumentException rather than ArgumentNullException. The assignment
      // goes through the Position setter, which moves the owning node.
      Position = position ?? throw new ArgumentException("Position needs to be specified.", "position");
    }

    public IAddinFittingElement CreateFitting(IAddinFittingData data)
    {
      // The cast throws if Attached is not an ISectionLike. The section builds the fitting, and
      // this joint then fills it from the data.
      var fitting = ((ISectionLike)Attached).CreateFittingLike();
      fitting.ApplyData(this, data);
      return fitting;
    }

    protected override void OnSpecificationComponentSet(ICatSpec value)
    {
      // Both a null specification and a null GenericTypeOrEmpty end up as an empty string, so GTYP
      // is never set to null.
      GenericType = (value != null ? value.GenericTypeOrEmpty : null) ?? "";
    }

    public override void Delete()
    {
      DeleteWithOwnerIfEmpty();
    }

    public override IPosition Position
    {
      get
      {
        // POS is stored relative to the owning node, so it is converted to world coordinates using
        // that node's element.
        DbElement node = DbElement.GetElement(Owner.RefNo);
        return DbElement.GetPosition(DbAttributeInstance.POS).ToIPosition().OwnerToWorld(node);
      }

      set
      {
        // The joint moves by moving its node. DELP is reset to the origin so that no leftover
        // offset separates the joint from the node.
        Owner.Nposition = value;
        DeltaPosition = Base.Geometry.Position.Origin;
      }
    }

    public override IOrientation Orientation
    {
      get
      {
        // The returned orientation uses the stored X axis as its Y and keeps the stored Z.
        var orientation = base.Orientation;
        return OrientationFactory.CreateWithYZ(orientation.X, orientation.Z);
      }
      set
      {
        // The beta angle is cleared first, so the Orientation read after OPDI is set reflects the
        // plane direction alone. The angle is then measured from that Y to the requested Y around
        // the requested Z. Without the reset, the measurement would start from the old rotation.
        BetaAngle = 0;
        OriginPlaneDirection = value.Z;
        BetaAngle = Orientation.Y.OrientedAngle(value.Y, value.Z, 1);
      }
    }

    private IPosition DeltaPosition
    {
      set { DbElement.SetAttribute(DbAttributeInstance.DELP, value.ToAvevaPosition()); }
    }

    private double BetaAngle
    {
      get { return DbElement.GetDouble(DbAttributeInstance.BANG); }
      // Angles above 180 are stored in the negative range, for example 270 becomes -90. Values of
      // 180 or less are stored unchanged.
      set { DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180 ? value - 360 : value); }
    }

    private IDirection OriginPlaneDirection
    {
      get { return DbElement.GetWorldDirection(DbAttributeInstance.OPDI); }
      set { DbElement.SetWorldDirection(DbAttributeInstance.OPDI, value); }
    }

    public void Reconstitute()
    {
      // Distinct keeps repeated calls from registering this joint twice in either list.
      Attached.PassingJoints = Attached.PassingJoints.Concat(new[] {this}).Distinct();
      if (OwningOrNull is IAddinSectionElement owning)
      {
        owning.PassingJoints = owning.PassingJoints.Concat(new[] {this}).Distinct();
      }
    }

    public ISectionLike ConnectedStructualSection => Attached as ISectionLike;

    public IAddinSectionElement Attached
    {
      get
      {
        return DbElement.GetElement<ISectionLike>(DbAttributeInstance.CREF);
      }
      set
      {
        DbElement.SetAttribute(DbAttributeInstance.CREF, (ISectionLike) value);
      }
    }

    public IAddinElement OwningOrNull
    {
      get { return ConstructionUdas.BuildingUda(this).GetOrNullAfterRepair(); }
      set
      {
        ConstructionUdas.BuildingUda(this).Set(value);
        if (value.IsUsableAs<IAddinSectionElement>(out var section))
        {
          // Assigning an owner that is a section also registers this joint among that section's
          // passing joints, without duplicates.
          section.PassingJoints = section.PassingJoints.Concat(new[] {this}).Distinct();
        }
      }
    }

    public IAddinJointElement MasterJointOrNull
    {
      get { return ConstructionUdas.MasterUda(this).GetOrNullAfterRepair(); }
      set { ConstructionUdas.MasterUda(this).Set(value); }
    }

    public IEnumerable<IAddinFittingElement> Fittings 
    {
      get
      {
        // Fittings are found, not stored: these are the attached section's fitting members whose
        // master joint equals this joint.
        return Attached.GetAllMembersOfType<IFittingLike>().Where(f => Equals(f.MasterJoint));
      }
      set
      {
        // The setter only makes this joint the master of each given fitting. It does not detach
        // fittings that are missing from the list.
        foreach (var fitting in value)
        {
          fitting.MasterJoint = this;
        }
      }
    }

    public CutSetting CutSetting
    {
      get { return CutProvider.GetSettingOrNull(ConstructionUdas.CutmodeUda(this).GetOrNull()); }
      // The cut setting is kept in the cutmode UDA as a double array and converted in both
      // directions by CutProvider.
      set { ConstructionUdas.CutmodeUda(this).ReplaceWith(CutProvider.ToDoubleArray(value)); }
    }
  }
}
