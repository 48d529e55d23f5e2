 /*
  * An identified row of bricks belonging to a family. It can be checked for completeness,
  * finished, and given recommended requirables besides its demands.
  */
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.Identification;
 using System.Collections.Generic;
 using Dravarix.Base.Catalog.Combination;
 using Dravarix.Base.Catalog.Configuration;
 using Dravarix.Base.Catalog.Identification;
 
 namespace Dravarix.Core.Arrangement.Combinatorics
 {
   public interface IBrickChain : IDemander
   {
     RowIdentifier Id { get; }
     RowFamily Family { get; }
     IBrick[] Bricks { get; }
     bool IsComplete();
     void Finish();
     IEnumerable<IRequirement> SoftRequirements { get; }
     void Recommend(IRequirable requirable);
   }
 }
