 /*
  * Finds the reconstructor for a cached spec by asking the identification registry; the result may
  * be null.
  */
 using Dravarix.Core.Arrangement.Identification;
 using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public static class CachedSteelworkExtensions
   {
     public static IReconstructor GetReconstructorOrNull(this ICachedCatSpec cachedCatSpec) =>
         IdentificationRegistry.GetReconstructorOrNull(cachedCatSpec);
   }
 }
