/*
 * Lonely central steel brick at a caller-chosen position. Its only addition to its base is a
 * demand for the parallel steel connection property, set once in the constructor.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Base.Catalog.Steelwork.Passing
{
  public class ParallelSteelBrick : CentralBuildableSteelBrick
  {
    public ParallelSteelBrick(IBaseData data, IFamily family, Positioning positioning) : base(data, family, BrickType.Lonely, positioning)
    {
      Demand(SteelConnectionProperties.Parallel);
    }
  }
}
