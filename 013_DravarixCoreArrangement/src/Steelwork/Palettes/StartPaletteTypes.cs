/*
 * Defines fixed start palette types by sides, width count and length count. Each type's piece
 * count is the product of the three.
 */
namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  public static class StartPaletteTypes {
    /// <summary>
    /// T1 and T2 are expression-bodied aliases, so they return the very same instances as T1x1x1
    /// and T1x1x2.
    /// </summary>
    public static IStartPaletteType T1 => T1x1x1;
    public static IStartPaletteType T2 => T1x1x2;
    /// <summary>
    /// The three digits in each name give sides, width count and length count, in that order.
    /// </summary>
    public static IStartPaletteType T1x1x1 { get; } = new StartPaletteTypeClass(sides: 1, widthCount: 1, lengthCount: 1);
    public static IStartPaletteType T1x1x2 { get; } = new StartPaletteTypeClass(sides: 1, widthCount: 1, lengthCount: 2);
    public static IStartPaletteType T1x2x1 { get; } = new StartPaletteTypeClass(sides: 1, widthCount: 2, lengthCount: 1);
    public static IStartPaletteType T1x2x2 { get; } = new StartPaletteTypeClass(sides: 1, widthCount: 2, lengthCount: 2);
    public static IStartPaletteType T2x1x2 { get; } = new StartPaletteTypeClass(sides: 2, widthCount: 1, lengthCount: 2);
    public static IStartPaletteType T2x2x1 { get; } = new StartPaletteTypeClass(sides: 2, widthCount: 2, lengthCount: 1);
    public static IStartPaletteType T2x2x2 { get; } = new StartPaletteTypeClass(sides: 2, widthCount: 2, lengthCount: 2);
    public static IStartPaletteType T2x2x3 { get; } = new StartPaletteTypeClass(sides: 2, widthCount: 2, lengthCount: 3);
    private class StartPaletteTypeClass: IStartPaletteType {
      public int Sides { get; }
      public int WidthCount { get; }
      public int LengthCount { get; }
      public int Pieces { get; }
      public StartPaletteTypeClass(int sides, int widthCount, int lengthCount) {
        Sides = sides;
        WidthCount = widthCount;
        LengthCount = lengthCount;
        // For example, T2x2x3 gets 2 * 2 * 3 = 12 pieces and T1x2x1 gets 2.
        Pieces = Sides * WidthCount * LengthCount;
      }
    }
  }
}
