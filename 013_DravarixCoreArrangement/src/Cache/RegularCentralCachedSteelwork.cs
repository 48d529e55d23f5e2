 /*
  * Caches a steelwork spec with up, down, left and right extends from the catalogue, through and
  * against fixed at zero, and a catalogue cutback.
  */
 using Dravarix.Core.Arrangement.Steelwork;
 using Dravarix.Base.Catalog.Data;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public class RegularCentralCachedSteelwork : CachedSteelwork
   {
     public override double Cutback { get; }
 
     public RegularCentralCachedSteelwork(string catSpecName, string descriptionOrNull = null)
         : base(catSpecName, descriptionOrNull)
     {
       Extends[Extend.Up] = SteelworkProperties.GetUpExtendOrNaN(this);
       Extends[Extend.Down] = SteelworkProperties.GetDownExtendOrNaN(this);
       Extends[Extend.Left] = SteelworkProperties.GetLeftExtendOrNaN(this);
       Extends[Extend.Right] = SteelworkProperties.GetRightExtendOrNaN(this);
       Extends[Extend.Through] = 0;
       Extends[Extend.Against] = 0;
       // The cutback is read with GetOrZero, so this override is 0 when the spec defines no usable
       // CUTB value.
       Cutback = SteelworkProperties.GetCutbackOrZero(this);
     }
   }
 }
