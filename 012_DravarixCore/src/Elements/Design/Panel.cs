/*
 * Wraps a PANEL element; all panel behaviour comes from PanelLike, which receives PANEL as the
 * expected element type.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;

using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementTypeInstance = Aveva.Core.Database.DbElementTypeInstance;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents the AVEVA element <c>PANEL</c>.
/// </summary>
internal class Panel : PanelLike, IPanel
{
    public Panel(AvDbElement element)
        : base(element, AvDbElementTypeInstance.PANEL) { }
}
