/*
 * Base for font elements, exposing their owning IFontWorld and an index.
 */
namespace Dravarix.Core.Elements.Admin {
   public interface IFontElement : IElement {
      IFontWorld Owner { get; }

      int Index { get; }
   }
}
