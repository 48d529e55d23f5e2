/*
 * A Brick that adds nothing to its base beyond the caption it passes on.
 */
using Dravarix.Core.Arrangement.Configuration;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    public class EndBrick : Brick
    {
        public EndBrick(string caption) : base(caption)
        {
        }
    }
}
