/*
 * Binds the sub-structure element type to the shared structure behaviour without adding members.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class SubStructure : StructureLike, ISubStructure
  {
    internal SubStructure(DbElement element)
      : base(element, DbElementTypeInstance.SUBSTRUCTURE)
    {
    }
  }
}
