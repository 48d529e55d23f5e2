/*
 * Wraps an HVAC database element and adds no behaviour beyond Element, which receives HVAC as the
 * expected type.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Core.Attributes;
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
///   Represents the AVEVA element <c>HVAC</c>.
/// </summary>
internal class Hvac : Element, IHvac
{
    public Hvac(AvDbElement element)
        : base(element, AvDbElementTypeInstance.HVAC) { }
}
