/*
 * A pictured profile with an identifier, a caption, a configuration and a PLines classification.
 */
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Profiles
{
    public interface IProfile : IPictured
    {
        string DravarixId { get; }
        string Caption { get; }
        ProfileConfiguration Config { get; }
        PLineClassification PLines { get; }
    }
}
