 /*
  * Exposes a state set and the collectors connected to it.
  */
 using System.Collections.Generic;
 
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IStatesProvider
   {
     IList<IStatesCollector> ConnectedCollectors { get; }
     StateSet States { get; }
   }
 }
