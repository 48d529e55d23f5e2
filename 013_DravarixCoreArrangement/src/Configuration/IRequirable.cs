 /*
  * Anything that can give an IRequirement through Require.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IRequirable
   {
     IRequirement Require { get; }
   }
 }
