 using Dravarix.Core.Arrangement.Identification;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public static class CachedSteelworkExtensions
   {
     public static IReconstructor GetReconstructorOrNull(this ICachedCatSpec cachedCatSpec) =>
         IdentificationRegistry.GetReconstructorOrNull(cachedCatSpec);
   }
 }
