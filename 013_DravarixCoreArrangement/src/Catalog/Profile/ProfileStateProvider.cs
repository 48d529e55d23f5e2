 /*
  * Builds width or depth profile states by applying one value to both the attached and the owning
  * range property.
  */
 using Dravarix.Core.Arrangement.Catalog.Profile;
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.Steelwork;
 using Dravarix.Core.Elements.Catalogue;
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Core.Geometry;
 
 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
   public static class ProfileStateProvider
   {
     public static IProfileState GetWidth(double width) => new ProfileState(AttachedProperties.Width, OwningProperties.Width, width);
     public static IProfileState GetDepth(double depth) => new ProfileState(AttachedProperties.Depth, OwningProperties.Depth, depth);
   }
 }
