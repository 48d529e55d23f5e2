 namespace Dravarix.Base.Catalog.Profiles
 {
   public enum ProfileSide
   {
     Tos, // Top of Steel
     Bos, // Bottom of Steel
     Nar, // Narrow side (First)
     Nal // Narrow side (Second)
   }
 }
