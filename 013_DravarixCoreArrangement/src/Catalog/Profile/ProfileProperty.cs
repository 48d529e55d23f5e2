 /*
  * Creates a matching pair of present properties for the attached and owning roles, and a state
  * built from both.
  */
 using Dravarix.Core.Arrangement.Catalog.Profile;
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.Steelwork;
 using Dravarix.Core.Elements.Catalogue;
 
 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
   public class ProfileProperty : IProfileProperty
   {
     public IPresentProperty AsAttached { get; }
     public IPresentProperty AsOwning { get; }
     public IProfileState State { get; }
 
     public ProfileProperty(string caption)
     {
       AsAttached = new PresentProperty(caption + " for attached");
       AsOwning = new PresentProperty(caption + " for owning");
       // The state combines the Present state of each property, so it marks the property as
       // present in both roles.
       State = new ProfileState(AsAttached, AsOwning);
     }
   }
 }
