/*
 * User-defined fill style with a read-only style number, hatch pattern members, a solid-fill flag
 * and an alternative definition.
 */
using System.Collections.Generic;

namespace Dravarix.Core.Elements.Draft
{
    public interface IUserFillStyle : Helper.IDrawingElement
    {
        int StyleNumber { get; }

        IEnumerable<IHatchPattern> Members { get; }

        IUserFillStyle AlternativeDefinition { get; set; }

        bool IsSolidFilled { get; set; }

    }
}
