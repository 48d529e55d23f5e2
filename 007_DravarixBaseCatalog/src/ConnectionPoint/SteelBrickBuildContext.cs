using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.ConnectionPoint;

/// <summary>
/// Provides the <see cref="ISteelPreSelectionData"/>, the <see cref="ISteelPostSelectionData"/>
/// and the <see cref="ISteelPackageData"/> which can be used to build a <see cref="IBuildableSteelBrick"/>.
/// </summary>
public class SteelBrickBuildContext : ISteelBrickBuildContext

{
    public SteelBrickBuildContext(
        ISteelPreSelectionData preData,
        ISteelPostSelectionData postData, 
        ISteelPackageData packageData)
    {
        PreData = preData;
        PostData = postData;
        PackageData = packageData;
    }

    /// <inheritdoc />
    public ISteelPreSelectionData PreData { get; }

    /// <inheritdoc />
    public ISteelPostSelectionData PostData { get; }

    /// <inheritdoc />
    public ISteelPackageData PackageData { get; }
}
