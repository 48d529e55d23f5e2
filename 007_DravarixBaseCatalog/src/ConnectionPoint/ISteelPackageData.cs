/*
 * Values a steel package sets for building: package name, cutback and cut plane, three plate
 * thicknesses, an optional angle requirement, bracing feeds and hinge height, position on owning,
 * cross package gap, required attached and owning profile data, and an extent length for a given
 * direction.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface ISteelPackageData
    {
        string PackageName { get; }
 
        double Cutback { get; }

        IDirection Cutplane { get; }

        bool CutplaneIsPlaneOnOwning { get; }

        double PlateThickness { get; }

        double SubAdapterPlateThickness { get; }

        double AdapterPlateThickness { get; }

        IRangeRequirement RequiredAngleOrNull { get; }

        double PreBracingFeed { get; }

        double BracingHingeHeight { get; }

        double PostBracingFeed { get; }

        IPosition PositionOnOwning { get; }
 
        double CrossPackageGap { get; }
 
        IProfileData RequiredAttachedProfileData { get; }
 
        IProfileData RequiredOwningProfileData { get; }

        double GetExtendTowards(IDirection direction);
    }
}
