/*
 * Process-wide naming switches, held in static properties that default to false until some caller
 * sets them.
 */
namespace Dravarix.Core.Arrangement.Naming
{
  public static class NamingFeatures
  {
    public static bool WithPipeworkAutoNaming { get; set; }

    public static bool WithSteelworkAutoNaming { get; set; }

    public static bool WithPipeworkCustomNaming { get; set; }

    public static bool WithSubAttas { get; set; }
  }
}
