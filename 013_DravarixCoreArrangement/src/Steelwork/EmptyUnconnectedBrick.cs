/*
 * Provides one shared brick labelled "Nothing" whose only successor is
 * SteelEndBricks.UnconnectedEnd; the private constructor means DefaultUnconnectedEnd is the only
 * instance.
 */
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public class EmptyUnconnectedBrick : Brick
    {
        private EmptyUnconnectedBrick() : base("Nothing")
        {
            this.AddSuccessors(SteelEndBricks.UnconnectedEnd);
        }
        
        public static EmptyUnconnectedBrick DefaultUnconnectedEnd = new EmptyUnconnectedBrick();
    }
}
