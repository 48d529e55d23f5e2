/*
 * Holds fixed bore and length data for a catalog small part. It splits the total length into upper
 * and lower parts from one signed value.
 */
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork.SmallParts
{
    public class SmallPartData : BaseData, ISmallPartData
    {
        public int Bore { get; protected set; }
        public int Length { get; protected set; }
        public int UpperLength { get; protected set; }
        public int LowerLength { get; protected set; }

        public SmallPartData(string dravarixId, int bore, int length, int upperOrLowerLength) :
            this(dravarixId, dravarixId, bore, length, upperOrLowerLength)
        {}

        public SmallPartData(string dravarixId, string anchorClass,
                             int bore, int length, int upperOrLowerLength) :
            base(dravarixId, anchorClass)
        {
            Bore = bore;
            Length = length;
            // A positive value is the upper length, and a negative value is minus the lower
            // length. With length 100, a value of 30 gives upper 30 and lower 70, while -30 gives
            // upper 70 and lower 30.
            UpperLength = upperOrLowerLength > 0 ?
                upperOrLowerLength
                : upperOrLowerLength + length;
            LowerLength = upperOrLowerLength < 0 ? 
                -upperOrLowerLength
                : length - upperOrLowerLength;
        }
    }
}
