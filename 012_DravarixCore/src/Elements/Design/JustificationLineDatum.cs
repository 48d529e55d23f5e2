/*
 * Wraps a JLDATUM element and exposes its ZDIS and PKDI distances as doubles that are read and
 * written directly in the database. It also appends positioning line datums beneath itself.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Core.Elements.Helper;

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
///   Represents the AVEVA element <c>JLDATUM</c>.
/// </summary>
internal class JustificationLineDatum : Element, IJustificationLineDatum
{
    public JustificationLineDatum(AvDbElement dbElement)
        : base(dbElement, AvDbElementTypeInstance.JLDATUM) { }

    #region IJustificationLineDatum Members

    /// <summary>
    /// Explicit implementation, so the ISectionLike view of Owner is visible only through the
    /// interface, and the class keeps the base Owner.
    /// </summary>
    ISectionLike IJustificationLineDatum.Owner => (ISectionLike) this.Owner;

    public double ZDistance
    {
        get => this.DbElement.GetDouble(AvDbAttributeInstance.ZDIS);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.ZDIS, value);
    }

    public double ProportionalDistance
    {
        get => this.DbElement.GetDouble(AvDbAttributeInstance.PKDI);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.PKDI, value);
    }

    /// <summary>
    /// Each call appends a new PLDATUM after the existing members, and nothing checks for one that
    /// is already there.
    /// </summary>
    public IPositioningLineDatum CreatePositioningLineDatum() =>
        this.CreateAsLastMember<IPositioningLineDatum>(AvDbElementTypeInstance.PLDATUM);

    #endregion
}
