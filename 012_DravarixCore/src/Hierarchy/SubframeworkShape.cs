/*
 * Presents a subframework as a support shape. Its section-like members are its sections, its
 * description serves as the comment, and its support is looked up from its owner. New sections are
 * built through the inherited CreateSection. AddSection instead places an existing section after
 * the last member.
 */
using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Hierarchy
{
    internal class SubframeworkShape : SubFramework, IAddinShapeElement
    {
        public SubframeworkShape(ISubFramework subframework) : base(subframework.DbElement)
        {
        }

        public IAddinSupportElement Support => SupportFinder.GetSupportOrNull(Owner, true);

        public string Comment
        {
            get => Description;
            set => Description = value;
        }

        public IEnumerable<IAddinSectionElement> Sections => this.GetAllMembersOfType<ISectionLike>();

        IAddinSectionElement IAddinShapeElement.CreateSection(IPosition start, IPosition end, IDirection topDirection, IBlueprint blueprint, bool withJoints)
        {
            return CreateSection(start, end, topDirection, blueprint, withJoints);
        }

        public IAddinSectionElement AddSection(IAddinSectionElement section)
        {
            // The cast throws InvalidCastException for a section that isn't an ISectionLike; on
            // success the same object is returned.
            IncludeAfterLastMember((ISectionLike)section);
            return section;
        }
    }
}
