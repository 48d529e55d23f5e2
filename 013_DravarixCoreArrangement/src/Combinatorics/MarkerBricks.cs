using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    /// <summary>
    /// Brick used as a helper in brick combinations.
    /// </summary>
    public class HelperBrick : Brick
    {
        /// <summary>
        /// Creates a new helper brick.
        /// </summary>
        /// <param name="caption">Caption of the brick.</param>
        public HelperBrick(string caption) : base(caption)
        {
        }
    }

    /// <summary>
    /// Helper brick that is a central brick.
    /// </summary>
    public class CentralHelperBrick : Brick, ICentralBrick
    {
        /// <summary>
        /// Creates a new central helper brick.
        /// </summary>
        /// <param name="caption">Caption of the brick.</param>
        public CentralHelperBrick(string caption) : base(caption)
        {
        }
    }

    /// <summary>
    /// Brick working as a specific bus stop.
    /// </summary>
    /// <remarks>
    /// Later posponed to validation phase.
    /// </remarks>
    public class DemandPredecessorBrick : Brick
    {
        /// <summary>
        /// Creates a new predecessor brick with a caption based on the list of <paramref name="requirables"/>.
        /// </summary>
        public DemandPredecessorBrick(IBrick predecessor, params IRequirable[] requirables) : base("Demand `" + string.Join(", ", requirables.Select(r => r.Require.Caption).ToArray()) + "`")
        {
            // The demands are applied before the predecessor link is added, so the brick already
            // carries its requirements when it is linked.
            this.Demand(requirables);
            AddPredecessor(predecessor);
        }
    }

    /// <summary>
    /// Brick working as a specific bus stop.
    /// </summary>
    /// <remarks>
    /// Later posponed to validation phase.
    /// </remarks>
    public class DemandSuccessorBrick : Brick
    {
        /// <summary>
        /// Creates a new successor brick with a caption based on the list of <paramref name="requirables"/>.
        /// </summary>
        public DemandSuccessorBrick(IBrick successor, params IRequirable[] requirables) : base("Demand `" + string.Join(", ", requirables.Select(r => r.Require.Caption).ToArray()) + "`")
        {
            // The demands are applied before the successor link is added, so the brick already
            // carries its requirements when it is linked.
            this.Demand(requirables);
            AddSuccessor(successor);
        }
    }
}
