/*
 * Represents a top-level structure element that creates frameworks and sub-structures as its last
 * members, optionally setting their purpose and, for frameworks, their name.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class Structure : StructureLike, IStructure
  {
    internal Structure(DbElement element)
      : base(element, DbElementTypeInstance.STRUCTURE)
    {
    }

    public IFramework CreateFramework(
      string purpose = null,
      string nameOrNull = null)
    {
      var framework = this.CreateAsLastMember<IFramework>(DbElementTypeInstance.FRMWORK);

      // A null or empty purpose leaves the new element's purpose untouched.
      if (!string.IsNullOrEmpty(purpose))
      {
        framework.Purpose = purpose;
      }

      // The name is applied only when Namer accepts it as valid and unused; otherwise no name is
      // set here.
      if (Namer.IsValidUnusedName(nameOrNull))
      {
        framework.Name = nameOrNull;
      }

      return framework;
    }

    public IStructureLike CreateSubStructure(string purpose = null)
    {
      var subStructure = this.CreateAsLastMember<ISubStructure>(
        DbElementTypeInstance.SUBSTRUCTURE);

      if (!string.IsNullOrEmpty(purpose))
      {
        subStructure.Purpose = purpose;
      }

      return subStructure;
    }
  }
}
