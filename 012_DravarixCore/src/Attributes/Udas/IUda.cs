/*
 * Shared base of the Uda interfaces: owning element, name and Reset.
 */
namespace Dravarix.Core.Attributes.Udas {
   public interface IUda {
      Core.Elements.IElement Element { get; }

      string Name { get; }

      void Reset();
   }
 }
