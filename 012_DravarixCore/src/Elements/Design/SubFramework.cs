/*
 * Binds the sub-framework element type to the shared framework behaviour without adding members of
 * its own.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class SubFramework : FrameworkLike,
                                ISubFramework
  {
    public SubFramework(DbElement element)
      : base(element, DbElementTypeInstance.SBFRAMEWORK)
    {
    }
  }
}
