/*
 * Presents a framework as a catalog shape: its sections are its section-like members, its comment
 * is stored in the framework's Description, and its support is looked up from its owner.
 */
using System.Collections.Generic;
using Dravarix.Base.Geometry;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Hierarchy
{
    internal class FrameworkShape : Framework, IAddinShapeElement
    {
        public FrameworkShape(IFramework framework) : base(framework.DbElement) { }
        public IAddinSupportElement Support => Dravarix.Base.Catalog.CatalogConfiguration.GetSupportOrNull(Owner);
        public IEnumerable<IAddinSectionElement> Sections => this.GetAllMembersOfType<ISectionLike>();
        public string Comment { get => Description; set => Description = value; }
        IAddinSectionElement IAddinShapeElement.CreateSection(IPosition start, IPosition end, IDirection topDirection, Dravarix.Base.Catalog.Infrastructure.IBlueprint blueprint, bool withJoints) =>
            CreateSection(start, end, topDirection, blueprint, withJoints);
        /// <summary>
        /// The cast means a section that is not ISectionLike throws InvalidCastException; the
        /// section is appended after the last existing member and returned as passed.
        /// </summary>
        public IAddinSectionElement AddSection(IAddinSectionElement section)
        {
            IncludeAfterLastMember((ISectionLike)section);
            return section;
        }
    }
}
