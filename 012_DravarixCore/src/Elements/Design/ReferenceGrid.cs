/*
 * Wraps a REFGRD element as an oriented element, with its owner cast to IGridWorld, so an owner of
 * another type makes the cast throw.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class ReferenceGrid : OrientedElement, IReferenceGrid
  {
    public ReferenceGrid(DbElement dbElement)
      : base(dbElement, DbElementTypeInstance.REFGRD) { }

    public IGridWorld Owner
    {
      get { return (IGridWorld) base.Owner; }
    }
  }
}
