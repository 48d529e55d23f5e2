using System;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Pipework.Build;

public class PipePackageData : IPipePackageData
{
    private static readonly double[] UnlimitedRange = {double.NegativeInfinity, double.PositiveInfinity};
        
    public PipePackageData(IPackage package)
    {
        Package = package;
        AllStates = new StateSet(package.Bricks
            .Select(b => b.ProvidedStates)
            .Concat(Enumerable.Repeat(package.InformationStates, 1)));
        PipeClearanceRequirement = package.SoftRequirements.OfType<ISupportHeightRequirement>().FirstOrDefault(r =>
            r.Property.Equals(PipeSupportProperties.PipeClearance));
        CenterlineRequirement = package.SoftRequirements.OfType<ISupportHeightRequirement>().FirstOrDefault(r =>
            r.Property.Equals(PipeSupportProperties.Centerline));
    }

    public IPackage Package { get; }
    public StateSet AllStates { get; }

    private ISupportHeightRequirement? PipeClearanceRequirement { get; }
    private ISupportHeightRequirement? CenterlineRequirement { get; }

    public double GetValidPipeClearance(double preferredPipeClearance, double halfOutsideDiameter, bool isHanging, bool isStanding)
    {
        var clearanceRange = PipeClearanceRequirement?.GetRequirementFor(isHanging, isStanding)?.Range ??
                             UnlimitedRange;
        var centerlineRange = CenterlineRequirement?.GetRequirementFor(isHanging, isStanding)?.Range ??
                              UnlimitedRange;
        // the supports are implemented with the convention where a support that is applied for a package 
        // with half the diameter is forced to be further away from its base, i.e. the height extends have
        // to be decreased by the radius of the pipe
        // example: 
        // - support is laid on the ground and has 1 meter height
        // - the pipe has a 0,4 meter radius
        // - thus, the centerline height needs to be a maximum of 0,6 meter rather than 1 meter
            
        // intersect the pipe clearance and the adjusted centerline
        var minimumHeight = Math.Max(clearanceRange[0], centerlineRange[0] - halfOutsideDiameter);
        var maximumHeight = Math.Min(clearanceRange[1], centerlineRange[1] - halfOutsideDiameter);

        if (preferredPipeClearance < minimumHeight)
        {
            return minimumHeight;
        }

        if (preferredPipeClearance > maximumHeight)
        {
            return maximumHeight;
        }

        return preferredPipeClearance;
    }
}
