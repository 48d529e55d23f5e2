 /*
  * A brick that is backed by a catalogue spec.
  */
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Base.Catalog.Combination;
 
 namespace Dravarix.Core.Arrangement.Combinatorics
 {
   public interface ICatSpecBrick : IBrick
   {
     ICatSpec CatSpec { get; }
   }
 }
