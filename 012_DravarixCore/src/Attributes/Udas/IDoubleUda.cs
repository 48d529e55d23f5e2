/*
 * Gets, sets and checks a single double, with zero and NaN getters.
 */
namespace Dravarix.Core.Attributes.Udas {
   public interface IDoubleUda : IUda {
      double Get();

      double GetOrZero();

      double GetOrNaN();

      void Set(double value);

      bool IsSet();
   }
}
