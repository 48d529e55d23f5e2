/*
 * A pictured, identifiable brick that also exposes its base data record.
 */
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Combination
{
    public interface IDataBrick : IPicturedBrick, IIdentifiable
    {
        IBaseData Data { get; }
    }
}
