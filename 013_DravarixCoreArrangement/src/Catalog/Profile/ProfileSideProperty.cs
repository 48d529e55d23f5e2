 /*
  * Creates eight present properties for one caption: four sides of the attached profile and four
  * sides of the owning profile. It pairs them into four profile states. For example, the caption
  * "Plate" gives "Plate at top of attached" and "Plate towards attached on owning", and these two
  * form the AtTop state.
  */
 using Dravarix.Core.Arrangement.Catalog.Profile;
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.Steelwork;
 using Dravarix.Core.Elements.Catalogue;
 
 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
   public class ProfileSideProperty
   {
     public IPresentProperty OnAttachedAtTop { get; }
     public IPresentProperty OnAttachedAtBottom { get; }
     public IPresentProperty OnAttachedAtFirstSide { get; }
     public IPresentProperty OnAttachedAtSecondSide { get; }
     public IPresentProperty OnOwningTowardsAttached { get; }
     public IPresentProperty OnOwningAwayFromAttached { get; }
     public IPresentProperty OnOwningAtFirstSide { get; }
     public IPresentProperty OnOwningAtSecondSide { get; }
     public IProfileState AtTop { get; }
     public IProfileState AtBottom { get; }
     public IProfileState AtFirstSide { get; }
     public IProfileState AtSecondSide { get; }
 
     public ProfileSideProperty(string caption)
     {
       OnAttachedAtTop = new PresentProperty(caption + " at top of attached");
       OnAttachedAtBottom = new PresentProperty(caption + " at bottom of attached");
       OnAttachedAtFirstSide = new PresentProperty(caption + " at first side of attached");
       OnAttachedAtSecondSide = new PresentProperty(caption + " at second side of attached");
       OnOwningTowardsAttached = new PresentProperty(caption + " towards attached on owning");
       OnOwningAwayFromAttached = new PresentProperty(caption + " away from attached on owning");
       OnOwningAtFirstSide = new PresentProperty(caption + " at first side of owning");
       OnOwningAtSecondSide = new PresentProperty(caption + " at second side of owning");
       // The top of the attached profile pairs with the owning side that faces the attached
       // profile, and the bottom pairs with the owning side that faces away. The first and second
       // sides pair with the matching sides on the owning profile.
       AtTop = new ProfileState(OnAttachedAtTop, OnOwningTowardsAttached);
       AtBottom = new ProfileState(OnAttachedAtBottom, OnOwningAwayFromAttached);
       AtFirstSide = new ProfileState(OnAttachedAtFirstSide, OnOwningAtFirstSide);
       AtSecondSide = new ProfileState(OnAttachedAtSecondSide, OnOwningAtSecondSide);
     }
   }
 }
