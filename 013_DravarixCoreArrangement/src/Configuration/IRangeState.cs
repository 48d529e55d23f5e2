 /*
  * A state that holds a numeric value of a range property.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IRangeState : IState
   {
     IRangeProperty Property { get; }
     double Value { get; }
   }
 }
