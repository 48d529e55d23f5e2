/*
 * Wraps a POINSP element owned by a spine and gives its POS attribute in two frames: world
 * coordinates, read-only, and the stored coordinates, read and written as they are.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Geometry;

using Dravarix.Core.Converter;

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
///   Represents the AVEVA element <c>POINSP</c>.
/// </summary>
internal class PointOnSpine : Element, IPointOnSpine
{
    public PointOnSpine(AvDbElement dbElement)
        : base(dbElement, AvDbElementTypeInstance.POINSP) { }

    #region IPointOnSpine Members

    /// <summary>
    /// Explicit interface member whose cast fails if the owner is not wrapped as ISpine.
    /// </summary>
    ISpine IPointOnSpine.Owner => (ISpine) this.Owner;

    /// <summary>
    /// GetWorldPosition transforms POS, whereas LocalPosition uses the stored value unchanged.
    /// </summary>
    public IPosition Position => this.DbElement.GetWorldPosition(AvDbAttributeInstance.POS);

    public IPosition LocalPosition
    {
        get => this.DbElement.GetPosition(AvDbAttributeInstance.POS).ToIPosition();
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.POS, value.ToAvevaPosition());
    }

    #endregion
}
