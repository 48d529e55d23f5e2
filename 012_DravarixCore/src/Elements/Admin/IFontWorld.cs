/*
 * Element owned by an IStatusElement that reports a font directory.
 */
namespace Dravarix.Core.Elements.Admin {
   public interface IFontWorld : IElement {
      IStatusElement Owner { get; }

      string FontDirectory { get; }
   }
}
