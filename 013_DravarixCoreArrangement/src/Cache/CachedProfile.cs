 using System.Collections.Generic;
 using System.Linq;
 using Dravarix.Core.Arrangement.Catalog;
 using Dravarix.Core.Arrangement.Catalog.Profile;
 using Dravarix.Core.Arrangement.Steelwork;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public class CachedProfile : CachedSteelwork, ICachedProfile
   {
     public bool IsConsole { get; }
     public bool LengthIncludesPlate { get; }
     public double[] AvailableLengthsOrNull { get; }
 
     public CachedProfile(string catSpecName, bool isConsole = false, bool lengthIncludesPlate = true)
         : base(catSpecName)
     {
       IsConsole = isConsole;
       LengthIncludesPlate = lengthIncludesPlate;
       var detailText = CatSpec.DetailTextOrNull;
       if (detailText == null) return;
       var detailList = ProfileUdas.TypesUda(detailText).Get()?.ToList() ?? new List<Elements.Catalogue.IDetailText>(0);
 
       if (detailList.Count > 0)
       {
         // List and sort available lengths
         AvailableLengthsOrNull = detailList
             .Select(d => ProfileUdas.MaxLengthUda(d).Get())
             .OrderBy(d => d)
             .ToArray();
 
         return;
       }
 
       // If profile is not in a profile list, then it is allowed for any length
       // In that case add Db length
       var dbLength = ProfileUdas.MaxLengthUda(detailText).GetOrZero();
       if (dbLength > 0)
         AvailableLengthsOrNull = new[] { dbLength };
     }
   }
 }
