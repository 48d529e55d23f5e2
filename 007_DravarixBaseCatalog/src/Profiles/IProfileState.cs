 using Dravarix.Base.Catalog.Configuration;
 
 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
   public interface IProfileState
   {
     IState AttachedState { get; }
     IState OwningState { get; }
   }
 }
