/*
 * Defines the six shared end palette types and maps each one to the gap range properties that
 * apply to it. Each type pairs a PaletteType value with a piece count and an identifier extension.
 * The four lookup extensions switch on Type. Diamond and Parade reuse the rectangle gap
 * properties, and null marks a gap that does not apply to that type. The anchor palettes feed the
 * width and length lookups into their proxy states.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  public static class PaletteTypes {
    /// <summary>
    /// No extension is passed, so the identifier extension falls back to the piece count, giving
    /// "1".
    /// </summary>
    public static IEndPaletteType Single { get; } = new PaletteTypeClass(paletteType: PaletteType.Single, pieces: 1);
    public static IEndPaletteType Pair { get; } = new PaletteTypeClass(paletteType: PaletteType.Pair, pieces: 2);
    /// <summary>
    /// An explicit extension replaces the piece count, so CrossPair is told apart from Pair, which
    /// also has two pieces and gets "2".
    /// </summary>
    public static IEndPaletteType CrossPair { get; } = new PaletteTypeClass(paletteType: PaletteType.CrossPair, pieces: 2, identifierExtension: "Z");
    public static IEndPaletteType Rectangle { get; } = new PaletteTypeClass(paletteType: PaletteType.Rectangle, pieces: 4);
    public static IEndPaletteType Diamond { get; } = new PaletteTypeClass(paletteType: PaletteType.Diamond, pieces: 4, identifierExtension: "D");
    public static IEndPaletteType Parade { get; } = new PaletteTypeClass(paletteType: PaletteType.Parade, pieces: 6, identifierExtension: "G");
    /// <summary>
    /// Single and Pair have no width gap and yield null. CrossPair has its own property, and the
    /// three four-or-more piece types share the rectangle one. A Type outside the six cases throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static IRangeProperty GetWidthGapProperty(this IEndPaletteType paletteType) {
      switch (paletteType.Type) {
        case PaletteType.Single:
          return null;
        case PaletteType.Pair:
          return null;
        case PaletteType.CrossPair:
          return GapProperties.CrossPairWidthGap;
        case PaletteType.Rectangle:
          return GapProperties.RectangleWidthGap;
        case PaletteType.Diamond:
          return GapProperties.RectangleWidthGap;
        case PaletteType.Parade:
          return GapProperties.RectangleWidthGap;
        default:
          throw new System.ArgumentOutOfRangeException();
      }
    }
    /// <summary>
    /// Follows the same split as the width lookup, using the adapter variants of the properties.
    /// </summary>
    public static IRangeProperty GetAdapterWidthGapProperty(this IEndPaletteType paletteType) {
      switch (paletteType.Type) {
        case PaletteType.Single:
          return null;
        case PaletteType.Pair:
          return null;
        case PaletteType.CrossPair:
          return GapProperties.CrossPairAdapterWidthGap;
        case PaletteType.Rectangle:
          return GapProperties.RectangleAdapterWidthGap;
        case PaletteType.Diamond:
          return GapProperties.RectangleAdapterWidthGap;
        case PaletteType.Parade:
          return GapProperties.RectangleAdapterWidthGap;
        default:
          throw new System.ArgumentOutOfRangeException();
      }
    }
    /// <summary>
    /// This is the only lookup that returns a property for all six types. Single and CrossPair
    /// share the plain LengthGap, and Pair has its own.
    /// </summary>
    public static IRangeProperty GetLengthGapProperty(this IEndPaletteType paletteType) {
      switch (paletteType.Type) {
        case PaletteType.Single:
          return GapProperties.LengthGap;
        case PaletteType.Pair:
          return GapProperties.PairLengthGap;
        case PaletteType.CrossPair:
          return GapProperties.LengthGap;
        case PaletteType.Rectangle:
          return GapProperties.RectangleLengthGap;
        case PaletteType.Diamond:
          return GapProperties.RectangleLengthGap;
        case PaletteType.Parade:
          return GapProperties.RectangleLengthGap;
        default:
          throw new System.ArgumentOutOfRangeException();
      }
    }
    /// <summary>
    /// Returns null for Single and CrossPair. Pair has an adapter length gap even though it has no
    /// width gap.
    /// </summary>
    public static IRangeProperty GetAdapterLengthGapProperty(this IEndPaletteType paletteType) {
      switch (paletteType.Type) {
        case PaletteType.Single:
          return null;
        case PaletteType.Pair:
          return GapProperties.PairAdapterLengthGap;
        case PaletteType.CrossPair:
          return null;
        case PaletteType.Rectangle:
          return GapProperties.RectangleAdapterLengthGap;
        case PaletteType.Diamond:
          return GapProperties.RectangleAdapterLengthGap;
        case PaletteType.Parade:
          return GapProperties.RectangleAdapterLengthGap;
        default:
          throw new System.ArgumentOutOfRangeException();
      }
    }
    /// <summary>
    /// It is private, so the six static instances above are the only objects of this class. Its
    /// properties are get-only, so they stay as constructed.
    /// </summary>
    private class PaletteTypeClass: IEndPaletteType {
      public PaletteType Type { get; }
      public int Pieces { get; }
      public string IdentifierExtension { get; }
      public PaletteTypeClass(PaletteType paletteType, int pieces, string identifierExtension = null) {
        Type = paletteType;
        Pieces = pieces;
        // For example, Rectangle (4 pieces, no extension) gets "4", while Diamond (4 pieces, "D")
        // gets "D".
        IdentifierExtension = identifierExtension ?? pieces.ToString();
      }
    }
  }
}
