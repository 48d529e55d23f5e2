/*
 * Wraps a GRIDFACES database element as a grid-plane owner, handing its own element type to
 * GridPlaneOwner so the base constructor receives GRIDFACES as the expected type.
 */
namespace Dravarix.Core.Elements.Design;

using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementTypeInstance = Aveva.Core.Database.DbElementTypeInstance;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents the AVEVA element <c>GRIDFACES</c>.
/// </summary>
internal class GridFaces : GridPlaneOwner, IGridFaces
{
    public GridFaces(AvDbElement dbElement)
        : base(dbElement, AvDbElementTypeInstance.GRIDFACES) { }
}
