/*
 * Wraps a LOOP element and lists the vertices it holds.
 */
using System.Collections.Generic;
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
///   Represents the AVEVA element <c>LOOP</c>.
/// </summary>
internal class LoopElement : Element, ILoopElement
{
    internal LoopElement(AvDbElement dbElement)
        : base(dbElement, AvDbElementTypeInstance.LOOP) { }

    #region ILoopElement Members

    /// <summary>
    /// Yields only direct members that implement IVertex, skipping deeper descendants and members
    /// of other types.
    /// </summary>
    public IEnumerable<IVertex> Vertices => this.GetDirectMembersWithType<IVertex>();

    #endregion
}
