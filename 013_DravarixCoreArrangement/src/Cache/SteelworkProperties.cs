 /*
  * Extension helpers that read named reference properties from a cached spec. Up, down, left,
  * right, through and against map to the keys EXTU, EXTD, EXTL, EXTR, EXTT and EXTA, all read
  * through GetOrNaN. Cutback maps to CUTB, read through GetOrZero.
  */
 using Dravarix.Core.Elements.Helper;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   internal static class SteelworkProperties
   {
     public static double GetUpExtendOrNaN(this ICachedCatSpec cachedCatSpec) => cachedCatSpec.ReferenceProperties.GetOrNaN("EXTU");
     public static double GetDownExtendOrNaN(this ICachedCatSpec cachedCatSpec) => cachedCatSpec.ReferenceProperties.GetOrNaN("EXTD");
     public static double GetLeftExtendOrNaN(this ICachedCatSpec cachedCatSpec) => cachedCatSpec.ReferenceProperties.GetOrNaN("EXTL");
     public static double GetRightExtendOrNaN(this ICachedCatSpec cachedCatSpec) => cachedCatSpec.ReferenceProperties.GetOrNaN("EXTR");
     public static double GetThroughExtendOrNaN(this ICachedCatSpec cachedCatSpec) => cachedCatSpec.ReferenceProperties.GetOrNaN("EXTT");
     public static double GetAgainstExtendOrNaN ( this ICachedCatSpec cachedCatSpec ) => cachedCatSpec.ReferenceProperties.GetOrNaN ( "EXTA" );
     public static double GetCutbackOrZero(this ICachedCatSpec cachedCatSpec) => cachedCatSpec.ReferenceProperties.GetOrZero("CUTB");
   }
 }
