/*
 * Wraps a HELEMENT hanger member, taking all of its behaviour from HangerMember.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;

using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementType = Aveva.Core.Database.DbElementType;
using AvDbElementTypeInstance = Aveva.Core.Database.DbElementTypeInstance;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents the AVEVA element <c>HELEMENT</c>.
/// </summary>
internal class HangerElement : HangerMember, IHangerElement
{
    /// <summary>
    /// type defaults to HELEMENT when null, so callers can reuse this wrapper for another element
    /// type by passing that type explicitly.
    /// </summary>
    public HangerElement(AvDbElement element, AvDbElementType type = null)
        : base(element, type ?? AvDbElementTypeInstance.HELEMENT) { }
}
