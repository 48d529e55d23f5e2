/*
 * Wraps a specification element that holds a description and a purpose, and can create selector
 * and component members under itself.
 */
using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class Specification : Element, ISpecification
    {
        /// <summary>
        /// Builds the wrapper from an element name, not from an existing database element.
        /// </summary>
        public Specification(string name) : base(name, DbElementTypeInstance.SPECIFICATION)
        {
        }

        public Specification(DbElement element) : base(element, DbElementTypeInstance.SPECIFICATION)
        {
        }

        public string Description => DbElement.GetString(DbAttributeInstance.DESC);

        public string Purpose
        {
            get => DbElement.GetString(DbAttributeInstance.PURP);
            // Stored through SetWordAttribute, not the plain SetAttribute.
            set => DbElement.SetWordAttribute(DbAttributeInstance.PURP, value);
        }
        /// <summary>
        /// Creates the SELEC member first, then names it in a second step, so a failure while
        /// naming leaves an unnamed member behind.
        /// </summary>
        public ISelector CreateSelector(string name)
        {
            var created = this.CreateAsLastMember<ISelector>(DbElementTypeInstance.SELEC);
            created.Name = name;
            return created;
        }
        /// <summary>
        /// Same two steps as CreateSelector, but for a SPCOMPONENT member.
        /// </summary>
        public ISpecificationComponent CreateSpecificationComponent(string name)
        {
            var created = this.CreateAsLastMember<ISpecificationComponent>(DbElementTypeInstance.SPCOMPONENT);
            created.Name = name;
            return created;
        }
    }
}
