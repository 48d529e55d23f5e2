 /*
  * A combinable building block. It provides states, links to the bricks that may follow it, and
  * has requirements for those successors as well as soft requirements.
  */
 using Dravarix.Core.Arrangement.Catalog;
 using Dravarix.Core.Arrangement.Configuration;
 using System.Collections.Generic;
 
 namespace Dravarix.Core.Arrangement.Combinatorics
 {
   public interface IBrick : IDemander, IPictured
   {
     StateSet ProvidedStates { get; }
 
     IEnumerable<IBrick> Successors { get; }
     void AddSuccessors(IEnumerable<IBrick> successors);
     void AddSuccessors(params IBrick[] successors);
     RequirementSet SuccessorRequirements { get; }
 
     RequirementSet SoftRequirements { get; }
   }
 }
