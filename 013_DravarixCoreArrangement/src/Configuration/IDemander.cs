 /*
  * Has a list of requirements and accepts further requirables through Demand.
  */
 using System.Collections.Generic;
 
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IDemander : IMultiRequirement
   {
     IEnumerable<IRequirement> Requirements { get; }
     void Demand(IRequirable requirable);
   }
 }
