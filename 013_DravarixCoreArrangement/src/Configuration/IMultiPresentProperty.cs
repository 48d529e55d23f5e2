 /*
  * A requirable property that creates child present properties and nested multi-present properties
  * by caption.
  */
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IMultiPresentProperty : IRequirableProperty
   {
     IPresentProperty AddPresentProperty(string caption);
     IMultiPresentProperty AddMultiPresentProperty(string caption);
   }
 }
