 
 /*
  * A property that can be required present, with a Present state and a Forbid requirement.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IPresentProperty : IRequirableProperty
   {
     IPresentState Present { get; }
     IRequirement Forbid { get; }
   }
 }
