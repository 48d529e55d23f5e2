using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Combination
{
    public interface IDataBrick : IPicturedBrick
    {
        IBaseData Data { get; }
    }
}
