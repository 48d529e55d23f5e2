 /*
  * Caches a steelwork spec whose up, down, left and right extends are read from its reference
  * properties with a NaN fallback.
  */
 using Dravarix.Core.Arrangement.Steelwork;
 using Dravarix.Base.Catalog.Data;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public class BracingCentralCachedSteelwork : CachedSteelwork
   {
     public BracingCentralCachedSteelwork(string catSpecName, string descriptionOrNull = null)
         : base(catSpecName, descriptionOrNull)
     {
       Extends[Extend.Up] = SteelworkProperties.GetUpExtendOrNaN(this);
       Extends[Extend.Down] = SteelworkProperties.GetDownExtendOrNaN(this);
       Extends[Extend.Left] = SteelworkProperties.GetLeftExtendOrNaN(this);
       Extends[Extend.Right] = SteelworkProperties.GetRightExtendOrNaN(this);
       // For this variant the through and against extends are fixed at zero instead of being read
       // from the catalogue.
       Extends[Extend.Through] = 0;
       Extends[Extend.Against] = 0;
     }
   }
 }
