using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    /// <summary>
    /// Binds the PRTWLD element type to the base Element, adding no members.
    /// </summary>
    internal class PartWorld(DbElement element) : Element(element, DbElementTypeInstance.PRTWLD), IPartWorld
    {

    }
