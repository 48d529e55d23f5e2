/*
 * Post-selection data type implementing IPipePostSelectionData, built from pipe point, owning,
 * pre-selection and package data.
 */
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Core.Arrangement.PipeSupport
{
  public class PipePostSelectionData : IPipePostSelectionData
  {
    public PipePostSelectionData(
      IPipePoint pipePoint,
      IOwning owning,
      IPipePreSelectionData preData,
      IPipePackageData packageData)
    {
    }
  }
}
