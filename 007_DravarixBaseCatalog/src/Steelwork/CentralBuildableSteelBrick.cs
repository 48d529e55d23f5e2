using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Builder;
using System;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    /// <summary>
    /// Base implementation of an <see cref="IPicturedCentralBrick"/> that provides an addin data builder with default steelwork implementation
    /// </summary>
    public class CentralBuildableSteelBrick : BuildableSteelBrick, IPicturedCentralBrick
    {
        public CentralBuildableSteelBrick(IBaseData data, IFamily family, BrickType brickType, Positioning positioning, string idExtension = null, string description = null, Func<System.Drawing.Image> getPic = null)
            : this (data, Identification.Identification.AddIdentifier(data, family, idExtension, description, getPic), brickType, positioning)
        { }

        /// <summary>
        /// Creates a new central steelwork brick.
        /// </summary>
        /// <param name="data">The catalog's base element for backward identification</param>
        /// <param name="identifier">An identifier for this brick instance</param>
        /// <param name="brickType">Describes the brick's spacial dimensionality</param>
        /// <param name="positioning">Describes the position within the patterned frame (axis-symmetric)</param>
        public CentralBuildableSteelBrick(IBaseData data, IIdentifier identifier, BrickType brickType, Positioning positioning)
            : base(data, identifier, brickType, positioning)
        {
            IdentificationRegistry.Register<CentralBuildableSteelBrick> (data.Blueprint, this);

            Build = (ISteelBrickBuildContext context) => SteelworkDataProvider.Instance.GetData(context, this);
        }
    }
}
