/*
 * A profile that has a picture and a norm profile type.
 */
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Profiles
{
    public interface INormProfile : IProfile, IPictured
    {
        NormProfileType NormProfileType { get; }
    }
}
