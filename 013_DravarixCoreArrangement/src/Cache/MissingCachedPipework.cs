 /*
  * Placeholder pipework for a spec that could not be resolved. Its caption is the spec name, both
  * heights are 0 and its state set is empty.
  */
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Core.PmlNet;
 using Dravarix.Base.Catalog.Configuration;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public class MissingCachedPipework : MissingSpecificationComponent, ICachedPipework
   {
     public string Caption => CatSpecName;
     public double PhysicalHeight => 0;
     public double RoutingHeight => 0;
     public StateSet ProvidedStates { get; } = new StateSet();
 
     /// <summary>
     /// "Pipework" is the category that appears in the error the base constructor logs.
     /// </summary>
     public MissingCachedPipework(string name) : base(name, "Pipework")
     {
     }
   }
 }
