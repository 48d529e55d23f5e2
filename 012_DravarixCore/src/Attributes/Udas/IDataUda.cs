/*
 * Stores string arrays keyed by a version string; TryGet reports whether data exists.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Attributes.Udas {
   public interface IDataUda :     IUda {
      bool TryGet(string version, out string[] data);

      void Set(string version, params string[] data);
   }
}
