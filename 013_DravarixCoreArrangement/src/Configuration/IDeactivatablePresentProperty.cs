 /*
  * A present property that has another deactivatable present property as its deactivator.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IDeactivatablePresentProperty : IPresentProperty
   {
     IDeactivatablePresentProperty Deactivator { get; }
   }
 }
