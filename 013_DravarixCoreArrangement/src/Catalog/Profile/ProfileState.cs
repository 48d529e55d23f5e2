 /*
  * Holds one state for the attached role and one for the owning role, taken from two properties.
  */
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.Steelwork;
 using Dravarix.Core.Elements.Catalogue;
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Core.Geometry;
 
 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
   public class ProfileState : IProfileState
   {
     public IState AttachedState { get; }
     public IState OwningState { get; }
 
     /// <summary>
     /// Uses each property's Present state.
     /// </summary>
     public ProfileState(IPresentProperty attachedProperty, IPresentProperty owningProperty)
     {
       AttachedState = attachedProperty.Present;
       OwningState = owningProperty.Present;
     }
 
     /// <summary>
     /// Asks both range properties for their state at the same value, for example a width of 100
     /// for both roles.
     /// </summary>
     public ProfileState(IRangeProperty attachedProperty, IRangeProperty owningProperty, double value)
     {
       AttachedState = attachedProperty.GetState(value);
       OwningState = owningProperty.GetState(value);
     }
   }
 }
