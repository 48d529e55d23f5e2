/*
 * A brick in a combination graph. It demands requirements, offers provided and information states,
 * links to predecessors and successors, and holds requirements on its successors plus soft ones.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Combination
{
    public interface IBrick : IDemander
    {
        StateSet ProvidedStates { get; }

        StateSet InformationStates { get; }

        IEnumerable<IBrick> Predecessors { get; }

        IEnumerable<IBrick> Successors { get; }

        RequirementSet SuccessorRequirements { get; }

        RequirementSet SoftRequirements { get; }

        void AddPredecessor(IBrick predecessors);

        void AddSuccessor(IBrick successors);
    }
}
