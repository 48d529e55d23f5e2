/*
 * Pairs a rod size with the base height used for it. Create is a static shortcut for the
 * constructor: Create(RodSizes.M10, 40) gives a BaseHeight of 40.
 */
namespace Dravarix.Base.Catalog.Pipework.Base
{
    public class RodSizeData
    {
        public RodSize RodSize { get; }
        public double BaseHeight { get; }

        public RodSizeData(RodSize rodSize, double baseHeight)
        {
            RodSize = rodSize;
            BaseHeight = baseHeight;
        }

        public static RodSizeData Create(RodSize rodSize, double baseHeight)
        {
            return new RodSizeData(rodSize, baseHeight);
        }
    }
}
