 /*
  * Exposes an identifier, which may be null.
  */
 namespace Dravarix.Core.Arrangement.Identification
 {
   public interface IIdentifiable
   {
     IIdentifier IdentifierOrNull { get; }
   }
 }
