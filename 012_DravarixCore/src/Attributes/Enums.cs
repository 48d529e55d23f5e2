/*
 * Declares the value sets used for views, annotation, text, lines, shapes, fonts and position
 * output. The shape-specific anchor enums take their values from ShapeAnchor, so casting one to
 * ShapeAnchor gives the matching general anchor. PositionFormat is a flag set.
 */
namespace Dravarix.Core.Attributes {

   public enum ViewType {
      Wireline,
      ModelledWireline,
      WirelineWithoutHiddenLines,
      LocalHiddenLinesRemoved,
      GlobalHiddenLinesRemoved,
      UniversalHiddenLinesRemoved
   }

   public enum MaterialListMode {
      On,
      Off,
      DottedAndDimensioned, 
      DottedAndUndimensioned
   }

   public enum AutoGridAnotationMode {
      Off,
      Labels,
      Dimensions,
      All,
      ByViewStyle
   }

   public enum DimensionType {
      Chained,
      Baseline
   }

   public enum LineThickness {
      Hairline,
      Medium,
      Thick
   }

   public enum FontType {
      Invalid,
      Aveva,
      TrueType
   }

   /// <summary>
   /// Off is 0, and Solid = 1 counts up to LongShortShortShortDashed = 10. The Alternative members
   /// jump to 31 and 32 and continue at 33, 34 and 35, so values 11 to 30 have no name.
   /// </summary>
   public enum LinePattern {
      Off, Solid = 1, Dashed, Dotted, DashDotted, LongDashed, DashDashDotted, DashDotDotted, DenseDotted,
      LongShortShortDashed, LongShortShortShortDashed, AlternativeSolid = 31, AlternativeDashPattern = 32,
      AlternativeDashDotted, AlternativeDashDotDotted, AlternativeShortDashed
   }

   public enum ShapeAnchor {
      Center,
      CenterLeft,
      CenterRight,
      BottomLeft,
      BottomCenter,
      BottomRight,
      TopLeft,
      TopCenter,
      TopRight,
      Circumreference,
      EllipseFocus,
      TriangleApex,
      TriangleBase
   }

   /// <summary>
   /// Lists the same nine names in the same order as the start of ShapeAnchor, so values 0 to 8
   /// line up with ShapeAnchor by position rather than by explicit assignment.
   /// </summary>
   public enum RectangleShapeAnchor {
      Center,
      CenterLeft,
      CenterRight,
      BottomLeft,
      BottomCenter,
      BottomRight,
      TopLeft,
      TopCenter,
      TopRight
   }

   /// <summary>
   /// Center is 0 implicitly, which equals ShapeAnchor.Center, and Circumreference is taken from
   /// ShapeAnchor as 9.
   /// </summary>
   public enum CircleShapeAnchor {
      Center,
      Circumreference = ShapeAnchor.Circumreference
   }

   public enum EllipseShapeAnchor {
      Center = ShapeAnchor.Center,
      Top = ShapeAnchor.TopCenter,
      Bottom = ShapeAnchor.BottomCenter,
      Left = ShapeAnchor.CenterLeft,
      Right = ShapeAnchor.CenterRight,
      Focus = ShapeAnchor.EllipseFocus
   }

   public enum DiamondShapeAnchor {
      Center = ShapeAnchor.Center,
      Top = ShapeAnchor.TopCenter,
      Bottom = ShapeAnchor.BottomCenter,
      Left = ShapeAnchor.CenterLeft,
      Right = ShapeAnchor.CenterRight
   }

   /// <summary>
   /// The values are not contiguous: LeftSide is 1 and Base is 12, so code must not assume a dense
   /// range 0 to 6.
   /// </summary>
   public enum TriangleShapeAnchor {
      Center = ShapeAnchor.Center,
      LeftSide = ShapeAnchor.CenterLeft,
      RightSide = ShapeAnchor.CenterRight,
      Apex = ShapeAnchor.TriangleApex,
      BottomLeft = ShapeAnchor.BottomLeft,
      BottomRight = ShapeAnchor.BottomRight,
      Base = ShapeAnchor.TriangleBase
   }

   public enum TextJustification {
      Left,
      Center,
      Right,
      Template
   }

   public enum VerticalAlignment {
      Bottom,
      Center,
      Top
   }

   public enum MultilineVerticalAlignment {
      BodyBottom,
      BodyCenter,
      BodyTop,
      Base,
      Center,
      Template
   }

   public enum RotationCode  {
      Up,
      Left,
      Down,
      Right
   }

   public enum AvevaFontSlant {
      Upright,
      Italic,
      ReverseItalic
   }

   public enum DimensionTerminatorCode {
      Inherit,
      Off,
      Arrows,
      Dots,
      NarrowDarts,
      Obliques,
      OpenArrows,
      OpenDots,
      Slashes,
      WideDarts
   }

   public enum SurfaceJustification {
      Top,
      UpwardsAtTop,
      DownwardsAtTop,
      Center,
      UpwardsAtCenter,
      DownwardsAtCenter,
      Bottom,
      UpwardsAtBottom,
      DownwardsAtBottom
   }

   public enum SystemFontCharacterSet {
      Latin1,
      Latin2,
      LatinCyrillic,
      UK,
      US,
      Greek,
      Cyrillic
   }

   /// <summary>
   /// Numbering starts at 1, so the default value 0 is not a named style.
   /// </summary>
   public enum SystemFontCharacterStyle {
      Line = 1,
      Block,
      Serif,
      Italic,
      Script,
      TypeWriter,
      UniformWidthLine
   }

   public enum DirectedOrdering {
      Before,
      After
   }

   /// <summary>
   /// The members are distinct powers of two and can be combined; for example, XYZ | Numbers is 10.
   /// </summary>
   [System.Flags]
   public enum PositionFormat {
      ENU = 1, XYZ = 2, Ship = 4, Numbers = 8
   }
}
