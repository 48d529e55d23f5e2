/*
 * Registry element owned by a department that carries a font and a representation ruleset, and
 * creates drawings and libraries.
 */
using Dravarix.Core.Attributes;
using System.Security;

namespace Dravarix.Core.Elements.Draft
{

    public interface IRegistry : IElement
    {
        IDepartment Owner { get; }
        DraftFont Font { get; set; }
        IRepresentationRuleset RepresentationRuleset { get; set; }

        IDrawing CreateDrawing();

        ILibrary CreateLibrary();
    }
}
