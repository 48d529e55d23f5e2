/*
 * Base data of a small part, with an integer bore and total, upper and lower lengths.
 */
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork.SmallParts
{
    public interface ISmallPartData : IBaseData
    {
        int Bore { get; }
        int Length { get; }
        int UpperLength { get; }
        int LowerLength { get; }
    }
}
