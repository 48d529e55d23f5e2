
/*
 * Raiser dimensions: minimum pipe clearance with optional maximum and hanging maximum, shoe plate
 * width and height, an optional drill width, and a shoe count. The nullable members may carry no
 * value.
 */
namespace Dravarix.Base.Catalog.Data.Pipework
{
    public interface IPipeRaiserData 
    { 
        string RaiserDravarixId { get; }

        double MinPipeClearance { get; }

        double? MaxPipeClearance { get; }

        double? MaxHangingPipeClearance { get; }

        double ShoePlateWidth { get; }

        double? ShoeDrillWidth { get; }

        double ShoePlateHeight { get; }

        int ShoeCount { get; }
    }
}
