/*
 * Holds one element reference of type TO that can be reported as set but invalid, and repaired.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Attributes.Udas {
   public interface IElementUda<TO> : IUda where TO : IAddinElement {
      TO GetOrNull();

      TO GetOrNullAfterRepair();
      void Set(TO value);

      bool IsSetButInvalid();

      void Repair();
   }
}
