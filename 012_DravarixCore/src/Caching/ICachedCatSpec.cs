 /*
  * Read-only view of a cached catalogue spec: its name, the resolved spec and its reference
  * properties.
  */
 using Dravarix.Core.Elements.Helper;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public interface ICachedCatSpec
   {
     string CatSpecName { get; }
     ICatSpec CatSpec { get; }
     IReferenceProperties ReferenceProperties { get; }
   }
 }
