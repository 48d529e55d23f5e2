/*
 * Provides bricks that sit between others in a row without being a start or an end. Two of these
 * bricks demand the given requirements and link themselves to one neighbour in the constructor, so
 * a row extended through that neighbour also carries the demand. The caption lists the captions of
 * the required items, for example "Demand `X, Y`" for items captioned X and Y.
 */
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Combinatorics
{
    public class HelperBrick : Brick
    {
        public HelperBrick(string caption) : base(caption)
        {
        }
    }

    public class PicturedCentralHelperBrick : Brick, IPicturedCentralBrick
    {
        public PicturedCentralHelperBrick(string caption) : base(caption)
        {
        }

        public virtual System.Func<System.Drawing.Bitmap> GetPic { get; set; }
    }

    public class DemandPredecessorBrick : Brick
    {
        public DemandPredecessorBrick(IBrick predecessor, params IRequirable[] requirables)
            : base($"Demand `{string.Join(", ", requirables.Select(r => r.Require.Caption).ToArray())}`")
        {
            this.Demand(requirables);
            // Only this brick's own predecessor list is changed; the predecessor's successor list
            // is not updated.
            AddPredecessor(predecessor);
        }
    }

    public class DemandSuccessorBrick : Brick
    {
        public DemandSuccessorBrick(IBrick successor, params IRequirable[] requirables)
            : base($"Demand `{string.Join(", ", requirables.Select(r => r.Require.Caption).ToArray())}`")
        {
            this.Demand(requirables);
            // Only this brick's own successor list is changed; the successor's predecessor list is
            // not updated.
            AddSuccessor(successor);
        }
    }
}
