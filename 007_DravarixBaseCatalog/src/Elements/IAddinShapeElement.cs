/*
 * Groups sections under a support: it exposes the owning support and its sections, and can build a
 * new section or add an existing one. CreateSection also creates joints unless withJoints is
 * false.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    public interface IAddinShapeElement : IAddinContainerElement
    {
        IAddinSupportElement Support { get; }

        IEnumerable<IAddinSectionElement> Sections { get; }

        string Comment { get; set; }

        IAddinSectionElement CreateSection(IPosition start, IPosition end, IDirection topDirection, IBlueprint blueprint, bool withJoints = true);

        IAddinSectionElement AddSection(IAddinSectionElement section);
    }

}
