 /*
  * Cached steelwork that says whether it is a console, whether its length includes the plate, and
  * which lengths are available.
  */
 namespace Dravarix.Core.Arrangement.Cache
 {
   public interface ICachedProfile : ICachedSteelwork
   {
     bool IsConsole { get; }
     bool LengthIncludesPlate { get; }
     
     double[] AvailableLengthsOrNull { get; }
   }
 }
