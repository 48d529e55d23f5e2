 /*
  * Supplies a function that converts one kind of brick chain into another.
  */
 using System;
 
 namespace Dravarix.Core.Arrangement.Combinatorics
 {
   public interface IBrickRowCopier<T, TU>
       where T : IBrickChain
       where TU : IBrickChain
   {
     Func<T, TU> Copy { get; }
   }
 }
