/*
 * Wraps a SCREED element as a panel-like element with no behaviour of its own.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class Screed : PanelLike, IScreed
  {
    public Screed(DbElement element)
      : base(element, DbElementTypeInstance.SCREED) { }
  }
}
