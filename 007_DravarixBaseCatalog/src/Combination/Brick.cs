/*
 * Defines a brick as a node in a combination graph: it keeps its own lists of predecessor and
 * successor bricks and four sets of states and requirements. Combination code walks outward
 * through these predecessor and successor links. Links are added one at a time and are
 * one-directional, so adding a successor here does not record this brick as that successor's
 * predecessor.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Combination
{
    public class Brick : Demander, IBrick
    {
        private readonly Func<System.Drawing.Image> _getPic; 
        private readonly List<IBrick> _predecessors = new List<IBrick>();
        private readonly List<IBrick> _successors = new List<IBrick>();

        public StateSet ProvidedStates { get; } = new StateSet((IEnumerable<IState>)null);
        
        public StateSet InformationStates { get; } = new StateSet((IEnumerable<IState>)null);

        public RequirementSet SuccessorRequirements { get; } = new RequirementSet((IEnumerable<IRequirement>)null);
        
        public RequirementSet SoftRequirements { get; } = new RequirementSet((IEnumerable<IRequirement>)null);

        protected Brick(string caption) : base(caption)
        {
        }

        /// <summary>
        /// Copies the brick for reuse. The link lists are new lists, so links added to the copy do
        /// not change the source, but both still refer to the same neighbouring bricks.
        /// </summary>
        protected Brick(Brick source) : base(source)
        {
            _getPic = source._getPic;
            _predecessors = new List<IBrick>(source._predecessors);
            _successors = new List<IBrick>(source._successors);
            SuccessorRequirements = new RequirementSet(source.SuccessorRequirements.Requirements);
            SoftRequirements = new RequirementSet(source.SoftRequirements.Requirements);
            ProvidedStates = new StateSet(source.ProvidedStates);
            InformationStates = new StateSet(source.InformationStates);
        }

        /// <summary>
        /// Returns the live list, so links added later through AddPredecessor show up to anyone
        /// still holding this sequence.
        /// </summary>
        public IEnumerable<IBrick> Predecessors => _predecessors;
        
        public IEnumerable<IBrick> Successors => _successors;

        /// <summary>
        /// Adds no check for duplicates, so adding the same brick twice gives two separate
        /// extensions when rows are built.
        /// </summary>
        public void AddPredecessor(IBrick predecessor)
        {
            _predecessors.Add(predecessor);
        }

        public void AddSuccessor(IBrick successor)
        {
            _successors.Add(successor);
        }
    }
}
