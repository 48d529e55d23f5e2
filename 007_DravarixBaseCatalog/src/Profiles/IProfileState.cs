 /*
  * Pairs the state a profile has in its attached role with its state in its owning role.
  */
 using Dravarix.Base.Catalog.Configuration;
 
 namespace Dravarix.Base.Catalog.Profiles
 {
   public interface IProfileState
   {
     IState AttachedState { get; }
     IState OwningState { get; }
   }
 }
