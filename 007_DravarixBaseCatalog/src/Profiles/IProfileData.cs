/*
 * Base data of a profile: the profile itself; flags for default, console, length including the
 * plate and attached use; a length requirement; and read-only lists of available, special and
 * freezed lengths.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Profiles
{
    public interface IProfileData : IBaseData
    {
        AddinProfile Profile { get; }
        bool IsDefault { get; }
        bool IsConsole { get; }
        bool LengthIncludesPlate { get; }
        bool IsUsedAsAttached { get; }
        IRequirement LengthRequirement { get; }
        IDravarixReadOnlyCollection<double> AvailableLengths { get; }
        IDravarixReadOnlyCollection<double> SpecialLengths { get; }
        IDravarixReadOnlyCollection<double> FreezedLengths { get; }
    }
}
