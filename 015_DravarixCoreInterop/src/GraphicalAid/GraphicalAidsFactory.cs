using Dravarix.Base.Addin.GraphicalAids;
using Dravarix.Core.Interop.Design;

namespace Dravarix.Core.Interop.GraphicalAid
{
  public static class GraphicalAidsFactory
  {
    /// <summary>
    /// Gets graphical aids intended for debugging only.
    /// </summary>
    /// <param name="aidNumber">This is the definition of the graph line, typically from AidNumbers</param>
    /// <param name="style">The line style</param>
    /// <param name="colourCode">The colour of the graph lines</param>
    /// <param name="translucency">The translucency</param>
    /// <returns>Graphical aids that draw nothing.</returns>
    public static IGraphicalAids GetForDebugOnly(
      int aidNumber, AidLineStyle style, DefaultPdmsColor colourCode = 0, int translucency = 0)
    {
      return new NullGraphicalAids();
    }
  }
}
