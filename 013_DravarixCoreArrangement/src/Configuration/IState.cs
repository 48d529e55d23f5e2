 
 /*
  * A named state that belongs to a property.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IState
   {
     string Caption { get; }
     IProperty Property { get; }
   }
 }
