 
 /*
  * A requirement that belongs to a specific property.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IPropertyRequirement : IRequirement
   {
     IProperty Property { get; }
   }
 }
