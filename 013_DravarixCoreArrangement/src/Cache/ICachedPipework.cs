 /*
  * Cached pipework spec that adds a caption, a physical height, a routing height and the states it
  * provides.
  */
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Base.Catalog.Configuration;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public interface ICachedPipework : ICachedCatSpec
   {
     string Caption { get; }
     double PhysicalHeight { get; }
     double RoutingHeight { get; }
     StateSet ProvidedStates { get; }
   }
 }
