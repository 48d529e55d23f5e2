/*
 * A steel clamp brick of a given brick type, registered under its blueprint and built through the
 * globally configured sub pipework builder.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public class SteelClampBrick : PipeSupportBrick, IPositionedPipeworkBrick
    {
        public SteelClampBrick(IBaseData data, IFamily family, BrickType brickType) : base(data)
        {
            BrickType = brickType;
            // The identifier is built from the data, the family and the brick type's id extension.
            IdentifierOrNull = Identification.Identification.AddIdentifier(Data, family, brickType.ToIdExtension());
            IdentificationRegistry.Register<SteelClampBrick>(data.Blueprint, this);
        }

        public BrickType BrickType { get; }
        
        public void Build(IPipeSupportBuildContext context) => CatalogConfiguration.SubPipeworkBuilder.Build(this, context);
    }
}
