/*
 * Wraps a PLOOP element whose height and surface justification map to HEIG and SJUS. Its outline
 * is built by appending PAVERT members in the order CreateVertex is called.
 */
using System.Collections.Generic;
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Geometry;

using Dravarix.Core.Attributes;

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
///   Represents the AVEVA element <c>PLOOP</c>.
/// </summary>
internal class PanelLoop : Element, IPanelLoop
{
    internal PanelLoop(Aveva.Core.Database.DbElement element)
        : base(element, AvDbElementTypeInstance.PLOOP) { }

    #region IPanelLoop Members

    public double Height
    {
        get => this.DbElement.GetDouble(AvDbAttributeInstance.HEIG);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.HEIG, value);
    }

    public SurfaceJustification SurfaceJustification
    {
        // SJUS holds text, which Parse turns into the enum on read and ToPmlFormat writes back on
        // set.
        get => SurfaceJustificationExtensions.Parse(this.DbElement.GetString(AvDbAttributeInstance.SJUS));
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.SJUS, value.ToPmlFormat());
    }

    /// <summary>
    /// The order follows the database member order, which for vertices made by CreateVertex is
    /// creation order.
    /// </summary>
    public IEnumerable<IPanelVertex> Vertices => this.GetDirectMembersWithType<IPanelVertex>();

    #endregion

    public void CreateVertex(IPosition position)
    {
        // Appending last keeps vertices in call order, and the position can be written only once
        // the new element exists, because it is an attribute of that element.
        var vertex = this.CreateAsLastMember<IPanelVertex>(AvDbElementTypeInstance.PAVERT);

        vertex.Position = position;
    }
}
