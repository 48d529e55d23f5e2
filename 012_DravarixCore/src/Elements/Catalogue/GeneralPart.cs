/*
 * Binds the general part element type to SpcoLikeCatSpec, adding no members of its own.
 */
using Aveva.Core.Database;
using Aveva.Core.Utilities;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Catalogue;

    internal class GeneralPart(DbElement element) : SpcoLikeCatSpec(element, DbElementTypeInstance.GPART), IGeneralPart
    {

    }
