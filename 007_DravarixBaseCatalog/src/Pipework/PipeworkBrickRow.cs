/*
 * Brick row that also records the config group it belongs to.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.Pipework
{
    public class PipeworkBrickRow : BrickRow
    {
        public IConfigGroup ConfigGroup { get; }

        /// <summary>
        /// Rows started from one brick or from a brick sequence take the group explicitly.
        /// </summary>
        public PipeworkBrickRow(IConfigGroup configGroup, IBrick brick)
            : base(brick)
        {
            this.ConfigGroup = configGroup;
        }

        public PipeworkBrickRow(IConfigGroup configGroup, IEnumerable<IBrick> bricks)
            : base(bricks)
        {
            this.ConfigGroup = configGroup;
        }

        /// <summary>
        /// Rows grown by prepending a predecessor or appending a successor copy the group from the
        /// shorter row, so extending a row keeps its group.
        /// </summary>
        public PipeworkBrickRow(IBrick predecessor, PipeworkBrickRow rowWithoutStart)
            : base(predecessor, rowWithoutStart)
        {
            this.ConfigGroup = rowWithoutStart.ConfigGroup;
        }

        public PipeworkBrickRow(PipeworkBrickRow rowWithoutEnd, IBrick successor)
            : base(rowWithoutEnd, successor)
        {
            this.ConfigGroup = rowWithoutEnd.ConfigGroup;
        }
    }
}
