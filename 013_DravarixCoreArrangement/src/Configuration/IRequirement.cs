 
 /*
  * A named requirement that is tested against a set of states and is itself requirable.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IRequirement : IRequirable
   {
     string Caption { get; }
     bool IsFulfilledBy(StateSet states);
   }
 }
