/*
 * Makes a linkage brick that can be built. Unlike the clamp variant, it takes its builder from the
 * catalog configuration at construction. It then gives itself an identifier from its data and the
 * given family and registers under its blueprint, and Build passes the brick and context to that
 * builder.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public class BuilddableLinkageBrick : LinkageBrick, IBuildablePipeBrick
    {
        private readonly IPipeworkBuilder _builder;

        public BuilddableLinkageBrick(IBaseData data, IFamily family, LinkagePaletteGroup group, double baseHeight, double minimumHeight, double maximumHeight, double maximumHangingHeight) : base(data, group, baseHeight, minimumHeight, maximumHeight, maximumHangingHeight)
        {
            _builder = CatalogConfiguration.GetSubPipeworkBuilder();
            IdentifierOrNull = Identification.Identification.AddIdentifier(Data, family);
            IdentificationRegistry.Register(Data.Blueprint, this);
        }

        public void Build(IPipeSupportBuildContext context)
        {
            _builder.Build(this, context);
        }
    }
}
