 /*
  * A state that carries an object, covariant in that object's type.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IObjectState<out T> : IObjectState
   {
     T Object { get; }
   }
 }
