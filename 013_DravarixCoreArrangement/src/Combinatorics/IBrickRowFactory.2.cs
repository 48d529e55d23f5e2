 /*
  * Starts a brick row from one brick and produces the rows that extend an unfinished chain.
  */
 using System.Collections.Generic;
 
 namespace Dravarix.Core.Arrangement.Combinatorics
 {
   public interface IBrickRowFactory<T> where T : IBrickChain
   {
     T GetBrickRowStub(IBrick brick);
     IEnumerable<T> GetExtendedRows(IBrickChain unfinishedChain);
   }
 }
