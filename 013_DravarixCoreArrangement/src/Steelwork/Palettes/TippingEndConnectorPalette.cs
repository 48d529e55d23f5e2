/*
 * Is the abstract base for tipping end connector palettes, and it fills named slots with end
 * connector bricks and links them. BuildBricks looks up twelve lonely bricks by position and
 * sub-position. It derives seniors and juniors from the top and bottom bricks and also from the
 * first and second center bricks. CreatePairs then reads those properties to add successors from
 * each senior to allowed juniors. If CreatePairs ran before BuildBricks, every senior would still
 * be null and no pairs would be added.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork.Palettes {
  /// <summary>
  /// Subclasses supply the constructor arguments. Only BuildBricks assigns the brick properties,
  /// through their private setters.
  /// </summary>
  public abstract class TippingEndConnectorPalette: AbstractConnectorPalette<EndConnectorBrick> {
    /// <summary>
    /// CenterNA, CenterNB, CenterTop and CenterBottom stay lonely only, with no senior or junior
    /// variants.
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
    /// There are eight seniors and eight juniors. FirstCenter and SecondCenter get variants here,
    /// unlike in the piercing palette.
    /// </summary>
    public EndConnectorBrick SeniorTop { get; private set; }
    public EndConnectorBrick SeniorBottom { get; private set; }
    public EndConnectorBrick SeniorFirstTop { get; private set; }
    public EndConnectorBrick SeniorFirstCenter { get; private set; }
    public EndConnectorBrick SeniorFirstBottom { get; private set; }
    public EndConnectorBrick SeniorSecondTop { get; private set; }
    public EndConnectorBrick SeniorSecondCenter { get; private set; }
    public EndConnectorBrick SeniorSecondBottom { get; private set; }
    public EndConnectorBrick JuniorTop { get; private set; }
    public EndConnectorBrick JuniorBottom { get; private set; }
    public EndConnectorBrick JuniorFirstTop { get; private set; }
    public EndConnectorBrick JuniorFirstCenter { get; private set; }
    public EndConnectorBrick JuniorFirstBottom { get; private set; }
    public EndConnectorBrick JuniorSecondTop { get; private set; }
    public EndConnectorBrick JuniorSecondCenter { get; private set; }
    public EndConnectorBrick JuniorSecondBottom { get; private set; }
    protected TippingEndConnectorPalette(IBaseData data, IFamily family, IEndPaletteType paletteType): base(data, family, paletteType) { }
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
      // Seniors and juniors are derived from the lonely bricks assigned above, so this block must
      // come after the lonely lookups.
      SeniorTop = GetSeniorConnectorOrNull(LonelyTop);
      SeniorBottom = GetSeniorConnectorOrNull(LonelyBottom);
      SeniorFirstTop = GetSeniorConnectorOrNull(LonelyFirstTop);
      SeniorFirstCenter = GetSeniorConnectorOrNull(LonelyFirstCenter);
      SeniorFirstBottom = GetSeniorConnectorOrNull(LonelyFirstBottom);
      SeniorSecondTop = GetSeniorConnectorOrNull(LonelySecondTop);
      SeniorSecondCenter = GetSeniorConnectorOrNull(LonelySecondCenter);
      SeniorSecondBottom = GetSeniorConnectorOrNull(LonelySecondBottom);
      JuniorTop = GetJuniorConnectorOrNull(LonelyTop);
      JuniorBottom = GetJuniorConnectorOrNull(LonelyBottom);
      JuniorFirstTop = GetJuniorConnectorOrNull(LonelyFirstTop);
      JuniorFirstCenter = GetJuniorConnectorOrNull(LonelyFirstCenter);
      JuniorFirstBottom = GetJuniorConnectorOrNull(LonelyFirstBottom);
      JuniorSecondTop = GetJuniorConnectorOrNull(LonelySecondTop);
      JuniorSecondCenter = GetJuniorConnectorOrNull(LonelySecondCenter);
      JuniorSecondBottom = GetJuniorConnectorOrNull(LonelySecondBottom);
    }
    /// <summary>
    /// Each senior may be followed by any junior of the other three top or bottom faces, but never
    /// the same slot and face. Center seniors pair only with the center of the other slot. A senior
    /// left null by BuildBricks is skipped.
    /// </summary>
    protected override void CreatePairs() {
      // Whole top and bottom bricks pair only with the opposite whole face.
      SeniorTop?.AddSuccessors(JuniorBottom);
      SeniorBottom?.AddSuccessors(JuniorTop);
      // A first-top senior accepts first-bottom, second-top and second-bottom juniors. This
      // differs from the piercing palette in also allowing the same face in the other slot.
      SeniorFirstTop?.AddSuccessors(JuniorFirstBottom, JuniorSecondTop, JuniorSecondBottom);
      // The center sub-position never pairs with top or bottom, only with the other slot's center.
      SeniorFirstCenter?.AddSuccessors(JuniorSecondCenter);
      SeniorFirstBottom?.AddSuccessors(JuniorFirstTop, JuniorSecondTop, JuniorSecondBottom);
      SeniorSecondTop?.AddSuccessors(JuniorFirstTop, JuniorFirstBottom, JuniorSecondBottom);
      SeniorSecondCenter?.AddSuccessors(JuniorFirstCenter);
      // The four slot seniors together cover all twelve ordered pairs of distinct slot faces,
      // three per senior.
      SeniorSecondBottom?.AddSuccessors(JuniorFirstTop, JuniorFirstBottom, JuniorSecondTop);
    }
  }
}
