/*
 * Tail position: from the head, go back along Z by the clearance plus half the diameter, e.g. 20 +
 * 50 = 70 for a 100 diameter.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public static class PipePointExtensions
  {
    public static IPosition CalculateTailPosition(this IPipePoint pipePoint, double pipeClearance)
    {
      return pipePoint.HeadPosition.Offset(pipePoint.Orientation.Z, -(pipeClearance + 0.5 * pipePoint.PipeOutsideDiameter));
    }
  }
}
