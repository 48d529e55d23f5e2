 using Dravarix.Core.Arrangement.Configuration;
 
 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
   public interface IProfileProperty
   {
     IPresentProperty AsAttached { get; }
     IPresentProperty AsOwning { get; }
   }
 }
