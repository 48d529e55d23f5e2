/*
 * Is the abstract base for piercing end connector palettes, and it fills named slots with end
 * connector bricks and links them. BuildBricks looks up twelve lonely bricks by position and
 * sub-position. It then derives a senior and a junior variant from each of the six top or bottom
 * lonely bricks. CreatePairs reads those properties to add successors from each senior to juniors
 * on the opposite face. If CreatePairs ran before BuildBricks, every senior would still be null,
 * every call would be skipped, and no pairs would exist.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  /// <summary>
  /// Subclasses supply the constructor arguments. Every property has a private setter, so only
  /// BuildBricks assigns the bricks.
  /// </summary>
  public abstract class PiercingEndConnectorPalette: AbstractConnectorPalette<EndConnectorBrick> {
    /// <summary>
    /// The six center lonely bricks (CenterNA, CenterNB, CenterTop, CenterBottom, FirstCenter,
    /// SecondCenter) get no senior or junior variants in this palette.
    /// </summary>
    public EndConnectorBrick LonelyCenterNA { get; private set; }
    public EndConnectorBrick LonelyCenterNB { get; private set; }
    public EndConnectorBrick LonelyTop { get; private set; }
    public EndConnectorBrick LonelyBottom { get; private set; }
    public EndConnectorBrick LonelyCenterTop { get; private set; }
    public EndConnectorBrick LonelyCenterBottom { get; private set; }
    public EndConnectorBrick LonelyFirstTop { get; private set; }
    public EndConnectorBrick LonelyFirstCenter { get; private set; }
    public EndConnectorBrick LonelyFirstBottom { get; private set; }
    public EndConnectorBrick LonelySecondTop { get; private set; }
    public EndConnectorBrick LonelySecondCenter { get; private set; }
    public EndConnectorBrick LonelySecondBottom { get; private set; }
    /// <summary>
    /// There are six seniors and six juniors, one of each for Top, Bottom and the top and bottom
    /// sub-positions of First and Second.
    /// </summary>
    public EndConnectorBrick SeniorTop { get; private set; }
    public EndConnectorBrick SeniorBottom { get; private set; }
    public EndConnectorBrick SeniorFirstTop { get; private set; }
    public EndConnectorBrick SeniorFirstBottom { get; private set; }
    public EndConnectorBrick SeniorSecondTop { get; private set; }
    public EndConnectorBrick SeniorSecondBottom { get; private set; }
    public EndConnectorBrick JuniorTop { get; private set; }
    public EndConnectorBrick JuniorBottom { get; private set; }
    public EndConnectorBrick JuniorFirstTop { get; private set; }
    public EndConnectorBrick JuniorFirstBottom { get; private set; }
    public EndConnectorBrick JuniorSecondTop { get; private set; }
    public EndConnectorBrick JuniorSecondBottom { get; private set; }
    protected PiercingEndConnectorPalette(IBaseData data, IFamily family, IEndPaletteType paletteType): base(data, family, paletteType) { }
    protected override void BuildBricks() {
      // Each lookup may yield null when the family lacks that position, so any of these properties
      // can remain null.
      LonelyCenterNA = GetLonelyConnectorOrNull(positioning: Positioning.CenterNA, subPositioning: SubPositioning.Whole);
      LonelyCenterNB = GetLonelyConnectorOrNull(positioning: Positioning.CenterNB, subPositioning: SubPositioning.Whole);
      LonelyTop = GetLonelyConnectorOrNull(positioning: Positioning.Top, subPositioning: SubPositioning.Whole);
      LonelyBottom = GetLonelyConnectorOrNull(positioning: Positioning.Bottom, subPositioning: SubPositioning.Whole);
      LonelyCenterTop = GetLonelyConnectorOrNull(positioning: Positioning.CenterTop, subPositioning: SubPositioning.Whole);
      LonelyCenterBottom = GetLonelyConnectorOrNull(positioning: Positioning.CenterBottom, subPositioning: SubPositioning.Whole);
      LonelyFirstTop = GetLonelyConnectorOrNull(positioning: Positioning.First, subPositioning: SubPositioning.Top);
      LonelyFirstCenter = GetLonelyConnectorOrNull(positioning: Positioning.First, subPositioning: SubPositioning.Center);
      LonelyFirstBottom = GetLonelyConnectorOrNull(positioning: Positioning.First, subPositioning: SubPositioning.Bottom);
      LonelySecondTop = GetLonelyConnectorOrNull(positioning: Positioning.Second, subPositioning: SubPositioning.Top);
      LonelySecondCenter = GetLonelyConnectorOrNull(positioning: Positioning.Second, subPositioning: SubPositioning.Center);
      LonelySecondBottom = GetLonelyConnectorOrNull(positioning: Positioning.Second, subPositioning: SubPositioning.Bottom);
      // Seniors and juniors are derived from the lonely bricks just assigned, so these lines must
      // follow the lonely lookups.
      SeniorTop = GetSeniorConnectorOrNull(LonelyTop);
      SeniorBottom = GetSeniorConnectorOrNull(LonelyBottom);
      SeniorFirstTop = GetSeniorConnectorOrNull(LonelyFirstTop);
      SeniorFirstBottom = GetSeniorConnectorOrNull(LonelyFirstBottom);
      SeniorSecondTop = GetSeniorConnectorOrNull(LonelySecondTop);
      SeniorSecondBottom = GetSeniorConnectorOrNull(LonelySecondBottom);
      JuniorTop = GetJuniorConnectorOrNull(LonelyTop);
      JuniorBottom = GetJuniorConnectorOrNull(LonelyBottom);
      JuniorFirstTop = GetJuniorConnectorOrNull(LonelyFirstTop);
      JuniorFirstBottom = GetJuniorConnectorOrNull(LonelyFirstBottom);
      JuniorSecondTop = GetJuniorConnectorOrNull(LonelySecondTop);
      JuniorSecondBottom = GetJuniorConnectorOrNull(LonelySecondBottom);
    }
    /// <summary>
    /// Each senior pairs with a junior on the opposite face, either in its own slot or the other:
    /// first-top may be followed by first-bottom or second-bottom. A senior brick that BuildBricks
    /// left null is skipped.
    /// </summary>
    protected override void CreatePairs() {
      // Whole top and bottom bricks pair only with each other, never with the First or Second slot
      // bricks.
      SeniorTop?.AddSuccessors(JuniorBottom);
      SeniorBottom?.AddSuccessors(JuniorTop);
      // For example, a first-top senior may be followed by a second-bottom junior, but never by a
      // second-top one. Same-face pairs across slots are excluded.
      SeniorFirstTop?.AddSuccessors(JuniorFirstBottom, JuniorSecondBottom);
      SeniorFirstBottom?.AddSuccessors(JuniorFirstTop, JuniorSecondTop);
      SeniorSecondTop?.AddSuccessors(JuniorFirstBottom, JuniorSecondBottom);
      SeniorSecondBottom?.AddSuccessors(JuniorFirstTop, JuniorSecondTop);
    }
  }
}
