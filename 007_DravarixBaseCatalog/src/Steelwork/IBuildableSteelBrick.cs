/*
 * A positioned steel brick whose settable Build function turns a build context into fitting data.
 */
using System;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;

namespace Dravarix.Base.Catalog.Steelwork
{
    public interface IBuildableSteelBrick : IPositionedSteelBrick
    {
        Func<ISteelBrickBuildContext, IAddinFittingData> Build { get; set; }
    }
}
