 /*
  * Two views of one profile property: the property as it applies to the attached profile and as it
  * applies to the owning profile.
  */
 using Dravarix.Base.Catalog.Configuration;
 
 namespace Dravarix.Base.Catalog.Profiles
 {
   public interface IProfileProperty
   {
     IPresentProperty AsAttached { get; }
     IPresentProperty AsOwning { get; }
   }
 }
