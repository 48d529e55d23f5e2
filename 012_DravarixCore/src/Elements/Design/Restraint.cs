/*
 * Wraps a RESTRAINT element, exposing its FUNC attribute read-only and creating hanger elements
 * appended as its last members.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class Restraint : Element, IRestraint
  {
    public Restraint(DbElement element)
      : base(element, DbElementTypeInstance.RESTRAINT) { }

    public string Function
    {
      get { return DbElement.GetString(DbAttributeInstance.FUNC); }
    }

    public IHanger CreateHanger()
    {
      return this.CreateAsLastMember<IHanger>(DbElementTypeInstance.HANGER);
    }
  }
}
