 
 /*
  * A numeric property that produces requirements for a minimum, a maximum, a range or a single
  * value, each with a tolerance. It also produces states for given values and has an overrule
  * state.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IRangeProperty : IProperty
   {
     IRangeRequirement RequireMin(double from, double tolerance = 0);
     IRangeRequirement RequireMax(double to, double tolerance = 0);
     /// <summary>
     /// By default both bounds are inclusive and the tolerance is zero.
     /// </summary>
     IRangeRequirement RequireRange(double from, double to, double tolerance = 0, bool includeFrom = true, bool includeTo = true);
     IRangeRequirement RequireValue(double value, double tolerance = 0);
     IState GetState(double value);
     IState OverruleState { get; }
   }
 }
