/*
 * Places a symbol template at a 2D position, angle and scale.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface ISymbol : IPositionedDraftElement
    {
        ISymbolTemplate Template { get; set; }

        double Scale { get; set; }
    }
}
