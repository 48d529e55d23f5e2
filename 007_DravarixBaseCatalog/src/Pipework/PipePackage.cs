/*
 * Package of bricks tied to the config group it came from, with two singleton subtypes marking
 * packages that are unidentified or unavailable.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.Pipework
{
    public class PipePackage : AbstractPackage
    {
        public static bool IsSpecial(IPackage package)
        {
            return package is UnidentifiedPipePackage || package is UnavailablePipePackage;
        }

        /// <summary>
        /// The factory captures the group, so every package it builds from a brick set reports that
        /// group.
        /// </summary>
        public static SimplePackageFactory<PipePackage> CreateFactory(IConfigGroup configGroup)
        {
            return new SimplePackageFactory<PipePackage>(b => new PipePackage(configGroup, b));
        }

        /// <summary>
        /// The special singleton packages use this constructor, so their ConfigGroup stays null.
        /// </summary>
        protected PipePackage(IBrick centralBrick = null) : base(centralBrick) { }
        protected PipePackage(IConfigGroup configGroup, IEnumerable<IBrick> bricks) : base(bricks)
        {
            ConfigGroup = configGroup;
        }

        public IConfigGroup ConfigGroup { get; }

        public override void Finish()
        {
            base.Finish();

            // Add soft requirements to requirement list.
            foreach (var brick in this.Bricks)
            {
                this.SoftRequirements.UnionWith(brick.SoftRequirements.Requirements);
            }
        }
    }
}
