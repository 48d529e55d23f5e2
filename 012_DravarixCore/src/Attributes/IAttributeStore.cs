/*
 * Defines name-based lookup of attributes. Each bound attribute exposes its value as string,
 * boolean, integer, double, element or array forms and can be set back to its default.
 */
using Dravarix.Base.Addin.Elements;
using System.Collections.Generic;

namespace Dravarix.Core.Attributes {
   public interface IAttributeStore {
      bool IsValid(string attributeName);

      IBoundAttribute this[string attributeName] { get; }
   }

   public interface IBoundAttribute {
      string StringValue { get; set; }

      bool BooleanValue { get; set; }

      int IntegerValue { get; set; }

      int[] IntegerArrayValue { get; set; }

      double DoubleValue { get; set; }

      double[] DoubleArrayValue { get; set; }

      IAddinElement ElementValue { get; set; }

      IEnumerable<IAddinElement> ElementArrayValue { get; set; }

      bool HasDefaultValue();

      void SetToDefaultValue();
   }
}
