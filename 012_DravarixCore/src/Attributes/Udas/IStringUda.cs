/*
 * Gets and sets a single string value.
 */
namespace Dravarix.Core.Attributes.Udas {
   public interface IStringUda : IUda {
      string Get();

      void Set(string value);
   }
}
