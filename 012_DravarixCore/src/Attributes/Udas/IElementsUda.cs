/*
 * Holds element references of type TO that can be replaced, added to, removed from, checked for
 * invalid entries and repaired.
 */
using Dravarix.Base.Addin.Elements;
using System.Collections.Generic;

namespace Dravarix.Core.Attributes.Udas {
   public interface IElementsUda<TO> : IUda where TO : IAddinElement {
      IEnumerable<TO> Get();

      IEnumerable<TO> GetValidAfterRepair();

      void Set(params TO[] values);
      void SetOrClear(params TO[] values);

      void Add(params TO[] values);

      void Remove(params TO[] values);

      bool HasInvalidValues();

      void Repair();
   }
}
