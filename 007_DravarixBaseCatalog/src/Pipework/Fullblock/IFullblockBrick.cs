using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Utils;
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    /// <summary>
    /// Describes a <see cref="FullblockBrick"/>s <see cref="ConfigEntry"/>s, which contain <see cref="SupportHeight"/> and <see cref="BandWidth"/>.
    /// </summary>
    public interface IFullblockGeometry : IConfigEntry, IClampingData
    {
        string ItemDravarixId { get; }

        bool CanHaveInlay { get; }

        double BandWidth { get; }

        int ClampCount { get; }

        double MinimumPipeClearance { get; }

        double MaximumPipeClearance { get; }

        double? MaximumHangingPipeClearance { get; }

        double ShoePlateWidth { get; }

        double ShoeDrillWidth { get; }

        double ShoePlateHeight { get; }

        int ShoeCount { get; }
    }

    /// <summary>
    /// Describes a <see cref="ConfigGroup"/>, that is used for <see cref="FullblockBrick"/>s.
    /// </summary>
    public interface IFullblockGroup : IConfigGroup, IMultiRequirement
    {
        ICollection<IPresentProperty> PresentProperties { get; }

        ClampingToleranceCalculator ToleranceCalculator { get; }

        /// <summary>
        /// Geometries should be ordered from small to large product.
        /// </summary>
        IList<IFullblockGeometry> Geometries { get; }

        ICollection<Action<FullblockBrick>> BrickManipulations { get; }

        IEnumerable<IBrick> GetSuccessors(IFullblockGeometry geometry);
    }

    public interface ISteelClampPalette
    {
        IBrick Lonely { get; }

        IBrick Senior { get; }
    }
}
