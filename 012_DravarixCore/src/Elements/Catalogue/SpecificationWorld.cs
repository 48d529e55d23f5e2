/*
 * Wraps a specification world, which holds a purpose and creates specifications under itself.
 */
using Aveva.Core.Database;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class SpecificationWorld : Element, ISpecificationWorld
    {
        public SpecificationWorld(DbElement element) : base(element, DbElementTypeInstance.SPWLD)
        {
        }

        public string Purpose
        {
            get => DbElement.GetString(DbAttributeInstance.PURP);
            // Written through SetWordAttribute, as in Specification.
            set => DbElement.SetWordAttribute(DbAttributeInstance.PURP, value);
        }
        public ISpecification CreateSpecification(string name)
        {
            // Appends the new SPECIFICATION as the last member and sets its name afterwards.
            var created = this.CreateAsLastMember<ISpecification>(DbElementTypeInstance.SPECIFICATION);
            created.Name = name;
            return created;
        }
    }
}
