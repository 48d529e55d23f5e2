/*
 * Wraps a PNODE element whose NPOS attribute is the node position in world coordinates, and
 * creates primary joints appended as its last members.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class PrimaryNode : Element, IPrimaryNode
  { 
    public PrimaryNode(DbElement dbElement)
      : base(dbElement, DbElementTypeInstance.PNODE) { }

    public IPosition Nposition
    {
      get { return DbElement.GetWorldPosition(DbAttributeInstance.NPOS); }
      set { DbElement.SetWorldPosition(DbAttributeInstance.NPOS, value); }
    }

    public IPrimaryJointLike CreatePrimaryJoint()
    {
      return this.CreateAsLastMember<IPrimaryJointLike>(DbElementTypeInstance.PJOINT);
    }
  }
}
