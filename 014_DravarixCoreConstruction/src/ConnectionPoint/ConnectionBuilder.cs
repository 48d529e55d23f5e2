using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    /// <summary>
    /// Builds a steel package at a joint: adjusts the joint to the package's context and creates a fitting for each buildable brick.
    /// </summary>
    public class ConnectionBuilder : IConnectionBuilder
    {
        public ConnectionBuilder(IAddinSectionElement attached, IAddinJointElement joint, ISteelOwning owning)
        {
            Joint = joint;
            ReconstructionElements = joint.Fittings.ToList();
        }

        private IAddinJointElement Joint { get; }

        /// <summary>
        /// The fittings the joint holds, from which the chosen package is reconstructed.
        /// </summary>
        public ICollection<IAddinFittingElement> ReconstructionElements { get; private set; }

        public bool RequiresBuild(ISteelBrickBuildContext context)
        {
            return !Joint.IsUsable() || !JointBuilder.HasCorrectPosition(Joint, context);
        }

        public void Build(IPackage package, ISteelBrickBuildContext context)
        {
            Delete();
            JointBuilder.Adjust(Joint, context);

            var fittings = package.Bricks.OfType<IBuildableSteelBrick>()
                .Select(b => Joint.CreateFitting(b.Build(context)))
                .ToList();
            Joint.Fittings = fittings;
            ReconstructionElements = fittings;
        }

        public void Delete()
        {
            foreach (var fitting in ReconstructionElements.Where(f => f.IsUsable()))
                fitting.Delete();
            ReconstructionElements = new List<IAddinFittingElement>();
        }
    }
}
