/*
 * Style world element that carries a settable function code.
 */
namespace Dravarix.Core.Elements.Draft
{
    public interface IStyleWorld : IElement
    {
        string Function { get; set; }
    }
}
