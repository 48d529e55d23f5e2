/*
 * Casts a girder's Section to ISectionLike through object, so the cast compiles for any static
 * type and fails at runtime if it does not fit.
 */
using Dravarix.Base.Catalog.Girder;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction.Girder
{
    public static class GirderExtensions
    {
        public static ISectionLike GetAvevaSection(this IGirder girder)
        {
            return (ISectionLike)(object)girder.Section;
        }
    }
}
