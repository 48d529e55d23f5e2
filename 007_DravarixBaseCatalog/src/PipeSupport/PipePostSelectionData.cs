/*
 * Implements IPipePostSelectionData with a constructor that takes the pipe point, owning,
 * pre-selection data and package data.
 */
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public class PipePostSelectionData : IPipePostSelectionData
  {
    public PipePostSelectionData(IPipePoint pipePoint,
      IOwning owning,
      IPipePreSelectionData preData,
      IPipePackageData packageData)
    {
    }
  }
}
