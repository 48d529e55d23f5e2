/*
 * Wraps a GRIDWLD element with no members of its own; everything comes from Element, which
 * receives GRIDWLD as the expected type.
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
///   Represents the AVEVA element <c>GRIDWLD</c>.
/// </summary>
internal class GridWorld : Element, IGridWorld
{
    internal GridWorld(AvDbElement element)
        : base(element, AvDbElementTypeInstance.GRIDWLD) { }
}
