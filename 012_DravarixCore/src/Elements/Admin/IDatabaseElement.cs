/*
 * Combines IElement and IAvevaDatabase, adding a settable Description and IsForeign.
 */
using Dravarix.Core.Setup;


namespace Dravarix.Core.Elements.Admin {
   public interface IDatabaseElement : IElement, IAvevaDatabase {
      string Description { get; set; }

      bool IsForeign { get; }
   }
}
