/*
 * Wraps a PLDATUM element that sits under a justification line datum inside a section. Its
 * positioning line is stored as a string id in POSL and resolved against the p-lines of the
 * section two owners up. It also creates FIXING children, typed through GTYP, and returns them as
 * joint or fitting wrappers.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.Design.Steelwork;

using AvDbAttributeInstance = Aveva.Core.Database.DbAttributeInstance;
using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementTypeInstance = Aveva.Core.Database.DbElementTypeInstance;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents the AVEVA element <c>PLDATUM</c>.
/// </summary>
internal class PositioningLineDatum : Element, IPositioningLineDatum
{
    public PositioningLineDatum(AvDbElement dbElement)
        : base(dbElement, AvDbElementTypeInstance.PLDATUM) { }

    #region IPositioningLineDatum Members

    public new IJustificationLineDatum Owner => (IJustificationLineDatum) base.Owner;

    public IPLine PositioningLine
    {
        get
        {
            var databasePLineId = this.DbElement.GetString(AvDbAttributeInstance.POSL);

            // An empty POSL means no line is set, so the section's NA entry is returned without
            // resolving any id.
            if (databasePLineId == "")
            {
                return ((IAddinSectionElement) this.Owner.Owner).PLines.NA;
            }

            // A non-empty id is translated to an identifier before it is looked up in the owning
            // section's PLines.
            var plId = AvevaPLineResolver.Instance.GetPLineIdentifier(databasePLineId);

            return ((IAddinSectionElement) this.Owner.Owner).PLines[plId];
        }
        // Null clears the attribute by writing an empty string, which the getter maps back to NA.
        set => this.DbElement.SetAttribute(
            AvDbAttributeInstance.POSL,
            value == null ? "" : value.Identifier.PLineId);
    }

    public IDirection YDirection
    {
        get => this.DbElement.GetWorldDirection(AvDbAttributeInstance.YDIR);
        set => this.DbElement.SetWorldDirection(AvDbAttributeInstance.YDIR, value);
    }

    #endregion


    public IPrimaryJointLike CreatePrimaryJointLikeFixing()
    {
        var avElement = this.DbElement.CreateLast(AvDbElementTypeInstance.FIXING);
        // GTYP JOIN marks the fixing as a joint; the secondary variant below writes the same value
        // and differs only in the wrapper class it returns.
        avElement.SetAttribute(AvDbAttributeInstance.GTYP, "JOIN");

        return new JlPlDatumFixingCrossJoint(avElement);
    }

    public ISecondaryJointLike CreateSecondaryJointLikeFixing()
    {
        var avElement = this.DbElement.CreateLast(AvDbElementTypeInstance.FIXING);
        avElement.SetAttribute(AvDbAttributeInstance.GTYP, "JOIN");

        return new JlPlDatumFixingSecondaryJoint(avElement);
    }

    public IFittingLike CreateFittingLikeFixing()
    {
        var avElement = this.DbElement.CreateLast(AvDbElementTypeInstance.FIXING);
        avElement.SetAttribute(AvDbAttributeInstance.GTYP, "FITT");

        // The wrapper comes from the factory, so the result can be null when the factory cannot
        // map the element to IFittingLike, even though the FIXING has already been created.
        return AvevaElementFactory.GetOrNull<IFittingLike>(avElement);
    }

    /// <summary>
    /// Deletion goes through DeleteWithOwnerIfEmpty instead of the base Delete.
    /// </summary>
    public override void Delete() => this.DeleteWithOwnerIfEmpty();
}
