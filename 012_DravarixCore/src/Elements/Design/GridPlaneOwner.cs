/*
 * Base wrapper for elements that own grid planes, with the expected element type supplied by the
 * subclass, as GridFaces does. The measurement axis is stored as text in GRDAXE.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Core.Attributes;

using AvDbAttributeInstance = Aveva.Core.Database.DbAttributeInstance;
using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementType = Aveva.Core.Database.DbElementType;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents the AVEVA element <c>GRIDXXXX</c>.
/// </summary>
internal class GridPlaneOwner : Element, IGridPlaneOwner
{
    /// <summary>
    /// expectedType is passed on to Element, so one class serves several owner element types.
    /// </summary>
    public GridPlaneOwner(AvDbElement dbElement, AvDbElementType expectedType)
        : base(dbElement, expectedType) { }

    #region IGridPlaneOwner Members

    public IReferenceGrid Owner => (IReferenceGrid) base.Owner;

    public GridAxisCode MeasurementAxis
    {
        // Converts between the GRDAXE string and GridAxisCode in both directions, using Parse on
        // read and ToPmlFormat on write.
        get => GridAxisCodeFunctions.Parse(this.DbElement.GetString(AvDbAttributeInstance.GRDAXE));
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.GRDAXE, value.ToPmlFormat());
    }

    #endregion
}
