 /*
  * Names the two roles a profile can play: attached or owning.
  */
 namespace Dravarix.Base.Catalog.Profiles
 {
     public enum ProfileFunction
   {
     Attached,
     Owning,
   }
 }
