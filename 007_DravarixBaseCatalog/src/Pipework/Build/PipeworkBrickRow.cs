/*
 * Keeps a row of pipework bricks together with the configuration group it came from. The two
 * constructors that extend an existing row by a predecessor or a successor copy that row's group.
 * A row grown step by step therefore keeps the group of its first row.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Pipework.Build
{
    public class PipeworkBrickRow : BrickRow
    {
        public IConfigGroup ConfigGroup { get; }

        public PipeworkBrickRow(IConfigGroup configGroup, IBrick brick) : base(brick)
        {
            ConfigGroup = configGroup;
        }

        public PipeworkBrickRow(IConfigGroup configGroup, IEnumerable<IBrick> bricks) : base(bricks)
        {
            ConfigGroup = configGroup;
        }

        public PipeworkBrickRow(IBrick predecessor, PipeworkBrickRow rowWithoutStart) : base(predecessor, rowWithoutStart)
        {
            ConfigGroup = rowWithoutStart.ConfigGroup;
        }

        public PipeworkBrickRow(PipeworkBrickRow rowWithoutEnd, IBrick successor) : base(rowWithoutEnd, successor)
        {
            ConfigGroup = rowWithoutEnd.ConfigGroup;
        }
    }
}
