/*
 * Wraps a GRIDSYSTEM element and narrows its owner to a grid world.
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
///   Represents the AVEVA element <c>GRIDSYSTEM</c>.
/// </summary>
internal class GridSystem : Element, IGridSystem
{
    internal GridSystem(AvDbElement element)
        : base(element, AvDbElementTypeInstance.GRIDSYSTEM) { }

    #region IGridSystem Members

    /// <summary>
    /// The cast assumes the owning element is wrapped as IGridWorld; any other owner type raises
    /// InvalidCastException.
    /// </summary>
    public new IGridWorld Owner => (IGridWorld) base.Owner;

    #endregion
}
