 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.Identification;
 using System.Collections.Generic;
 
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
