 using Dravarix.Core.Elements.Helper;
 
 namespace Dravarix.Core.Arrangement.Combinatorics
 {
   public interface ICatSpecBrick : IBrick
   {
     ICatSpec CatSpec { get; }
   }
 }
