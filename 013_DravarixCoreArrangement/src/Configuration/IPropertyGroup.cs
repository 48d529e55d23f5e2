 /*
  * Named group of properties, identified only by its caption.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IPropertyGroup
   {
     string Caption { get; }
   }
 }
