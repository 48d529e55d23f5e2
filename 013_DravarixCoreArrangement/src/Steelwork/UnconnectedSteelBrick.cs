using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork {
  /// <summary>
  /// Marker class for an unconnected SteelBrick
  /// </summary>
  public class UnconnectedSteelBrick : CentralSteelBrick {

    #region constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="UnconnectedSteelBrick"/> class.
    /// </summary>
    /// <param name="data">Data for performing calculations and parts insertions.</param>
    /// <param name="family">Counterpart subclass cases.</param>
    /// <param name="positioning">1D or 2D</param>
    public UnconnectedSteelBrick(IBaseData data, IFamily family, Positioning positioning)
      : base(data, family, BrickType.Main, positioning,
             SubPositioning.Main, null, null) {

      // Requires the unconnected state, so this brick only combines where that state is provided.
      this.Demand(SteelConnectionProperties.Unconnected);

      // Every unconnected brick, including end caps, is followed by the unconnected end brick.
      this.AddSuccessor(SteelEndBricks.UnconnectedEnd);
    }
    #endregion
  }
}
