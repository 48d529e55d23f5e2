/*
 * Exposes a GRIDPL database element as an oriented grid plane. Each property reads or writes an
 * AVEVA attribute directly and keeps no fields, so every get returns the current database value.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Geometry;

using Dravarix.Core.Data;
using Dravarix.Core.Elements.Catalogue;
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
///   Represents the AVEVA element <c>GRIDPL</c>.
/// </summary>
internal class GridPlane : OrientedElement, IGridPlane
{
    public GridPlane(AvDbElement dbElement)
        : base(dbElement, AvDbElementTypeInstance.GRIDPL) { }

    #region IGridPlane Members

    /// <summary>
    /// Hides the base Owner with a cast to IGridPlaneOwner; the cast throws InvalidCastException if
    /// the owner is wrapped as some other type.
    /// </summary>
    public new IGridPlaneOwner Owner => (IGridPlaneOwner) base.Owner;

    public bool Visible
    {
        get => this.DbElement.GetBool(AvDbAttributeInstance.LVIS);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.LVIS, value);
    }

    public string Label
    {
        get => this.DbElement.GetString(AvDbAttributeInstance.IDPLAN);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.IDPLAN, value);
    }

    public DrawingLevelRange Level
    {
        get
        {
            // LEVE is read as an integer array, and its first two entries become the first and
            // second constructor arguments, e.g. [1, 10] gives DrawingLevelRange(1, 10).
            var levels = this.DbElement.GetIntegerArray(AvDbAttributeInstance.LEVE);

            return new DrawingLevelRange(levels[0], levels[1]);
        }
    }

    #endregion
}
