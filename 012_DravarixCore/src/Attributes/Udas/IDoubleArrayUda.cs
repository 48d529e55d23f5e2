/*
 * Exposes a double array whose accessors differ in what they return for an absent array or
 * element: zeros, NaN or null.
 */
namespace Dravarix.Core.Attributes.Udas {
   public interface IDoubleArrayUda : IUda {
      double[] GetOrNull();

      double[] GetOrZeros(int lengthIfNull);

      double Get(int index);

      double GetOrZero(int index);

      double GetOrNaN(int index);

      double? GetOrNull(int index);

      IDoubleUda GetDoubleOfArrayUda(int index);

      void ReplaceWith(double[] values);
   }
}
