 /*
  * Collects states from its providers and recomputes them when Refresh is called.
  */
 using System.Collections.Generic;
 
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IStatesCollector
   {
     ICollection<IStatesProvider> StatesProviders { get; }
     void Refresh();
   }
 }
