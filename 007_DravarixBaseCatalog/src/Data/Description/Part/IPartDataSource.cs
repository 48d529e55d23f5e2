/*
 * A part description source that also enumerates full part data.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Data.Description.Part
{
    public interface IPartDataSource : IPartDescriptionSource
    {
        IEnumerable<IPartData> Parts { get; }
    }
}
