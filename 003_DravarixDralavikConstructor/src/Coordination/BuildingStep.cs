/*
 * Pairs a catalog part with the construction part built from it, keeping the order number, which
 * falls back to PartNo when OrderPartNo is null.
 */
using Dravarix.Habitus.Model.Catalogs;
using DRALAVIK.Support.Interface;

namespace Dravarix.Dralavik.Constructor.Coordination
{
    internal class BuildingStep
    {
        public ConstructionPart CPart { get; }
        public IPart Part { get; }
        public int Type { get; }
        public string OrderNumber { get; }

        public BuildingStep(IPart part, ConstructionPart cPart)
        {
            Part = part;
            CPart = cPart;
            OrderNumber = part.OrderPartNo ?? part.PartNo;
            Type = OrderNumber.GetDigit(1, 2);
        }
    }
}
