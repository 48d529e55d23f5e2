 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
     public enum ProfileFunction
   {
     Attached,
     Owning,
   }
 }
