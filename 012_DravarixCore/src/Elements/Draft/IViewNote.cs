/*
 * Note owned by a view layer; it adds a font to INoteLike.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface IViewNote : INoteLike
    {
        IViewLayer Owner { get; }
        DraftFont Font { get; set; }

    }
}
