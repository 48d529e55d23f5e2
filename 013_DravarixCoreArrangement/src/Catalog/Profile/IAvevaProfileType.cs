using System.Collections.Generic;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    /// <summary>
    /// A kind of catalogue profile, told by its GTYPE, the P-Lines it has and the databases it
    /// accepts, that builds the norm profile of a section of that kind.
    /// </summary>
    interface IAvevaProfileType
    {
        string GenericType { get; }

        HashSet<string> AllPLineNames { get; }

        bool Accepts(int dbNum);

        INormProfile GetAvevaProfileOrNullFor(string dravarixId, string catSpecName, double width, double depth,
            double flangeThickness, double webThickness);
    }
}
