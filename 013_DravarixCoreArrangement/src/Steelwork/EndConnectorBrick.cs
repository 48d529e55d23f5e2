using System;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Builder;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Arrangement.Profile;
using Dravarix.Core.Arrangement.Steelwork.Palettes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Steelwork {
  /// <summary>
  /// A simple EndConnectorBrick.
  /// </summary>
  public class EndConnectorBrick : ConnectorBrick {
    #region constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="EndConnectorBrick"/> class.
    /// </summary>
    /// <param name="data">Data for performing calculations and parts insertions.</param>
    /// <param name="identifier">Identifier of the brick.</param>
    /// <param name="paletteType">Type of used <see cref="IEndPaletteType"/>.</param>
    /// <param name="brickType">Main or Side.</param>
    /// <param name="positioning">1D or 2D</param>
    /// <param name="subPositioning">Main or Side</param>
    public EndConnectorBrick(
      IBaseData data,
      IIdentifier identifier,
      IEndPaletteType paletteType,
      BrickType brickType,
      Positioning positioning,
      SubPositioning subPositioning)
      : base(data, identifier, paletteType, brickType, positioning, subPositioning) {

      // The plate thickness proxy state is offered alongside the base states, so either adapter or
      // plain plate thickness can satisfy it.
      this.ProvidedStates.Add(EndConnectorProperties.PlateThicknessProxy.GetState(GapProperties.AdapterPlateThickness, GapProperties.PlateThickness));

      // Any sub-positioning not even partly Main uses the side builder; the cast unifies both
      // branches' types for the lambda. The choice is captured at construction, so later changes
      // to positioning do not affect it.
      this.Build = cx => !subPositioning.IsPartlyIn(SubPositioning.Main)
                         ? new EndConnectorSideBuilder(this.Pieces).Build(cx, this) as IFittingLike
                         : new EndConnectorMainBuilder(this.Pieces).Build(cx, this);
    }
    #endregion
  }
}
