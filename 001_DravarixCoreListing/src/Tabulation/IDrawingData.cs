/*
 * Extends item data with a drawing element, an original position string and an integer quantity.
 */
using Dravarix.Core.Elements;

namespace Dravarix.Core.Listing.Tabulation
{
    public interface IDrawingData : IData
    {
        IElement Drawing { get; }
        string OriginalPosition { get; }
        int Quantity { get; }
    }
}
