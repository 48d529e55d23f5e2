/*
 * A registry element owned by a department. It holds a font index and a representation-ruleset
 * reference, and it creates drawings and libraries as new last members.
 */
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Catalog;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    internal class Registry : Element, IRegistry
    {
        internal Registry(DbElement element)
            : base(element, DbElementTypeInstance.REGISTRY) { }

        /// <summary>
        /// The owner is cast directly, so an owner of any other type throws InvalidCastException on
        /// access.
        /// </summary>
        public new IDepartment Owner => (IDepartment)base.Owner;
        
        public DraftFont Font
        {
            // The font is stored as its integer index and wrapped in a new DraftFont on each read.
            get => new DraftFont(DbElement.GetInteger(DbAttributeInstance.FONT));
            set => DbElement.SetAttribute(DbAttributeInstance.FONT, value.Index);
        }

        public IRepresentationRuleset RepresentationRuleset
        {
            get => DbElement.GetElement<IRepresentationRuleset>(DbAttributeInstance.RRSF);
            set => DbElement.SetAttribute(DbAttributeInstance.RRSF, value);
        }

        public IDrawing CreateDrawing()
        {
            return CreateAsLastMember<IDrawing>(DbElementTypeInstance.DRWG);
        }

        public ILibrary CreateLibrary()
        {
            return CreateAsLastMember<ILibrary>(DbElementTypeInstance.LIBY);
        }
    }
}
