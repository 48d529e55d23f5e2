 /*
  * Base property contract, which exposes only a caption.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IProperty
   {
     string Caption { get; }
   }
 }
