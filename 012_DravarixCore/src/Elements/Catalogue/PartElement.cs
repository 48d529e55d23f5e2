using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    /// <summary>
    /// Binds the PRTELE element type to the base Element, adding no members.
    /// </summary>
    internal class PartElement(DbElement element) : Element(element, DbElementTypeInstance.PRTELE), IPartElement
    {

    }
