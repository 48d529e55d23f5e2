/*
 * End brick labelled by a caption; its constructor passes all requirements it is given to Demand
 * in one call.
 */
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public class SteelEndBrick : EndBrick
    {
        public SteelEndBrick(string caption, params IRequirement[] requirements)
            : base(caption)
        {
            this.Demand(requirements);
        }
    }
}
