 
 /*
  * Requirement whose property is a present property.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IPresentRequirement : IPropertyRequirement
   {
     IPresentProperty Property { get; }
   }
 }
