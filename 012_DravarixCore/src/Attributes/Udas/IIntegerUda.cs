/*
 * Gets and sets a single integer value.
 */
namespace Dravarix.Core.Attributes.Udas {
   public interface IIntegerUda : IUda {
      int Get();

      void Set(int value);
   }
}
