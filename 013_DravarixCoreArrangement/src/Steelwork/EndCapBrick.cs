using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Steelwork {
  /// <summary>
  /// Closing SteelBrick
  /// </summary>
  public class EndCapBrick : UnconnectedSteelBrick {
    #region constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="EndCapBrick"/> class.
    /// </summary>
    /// <param name="data">Data for performing calculations and parts insertions.</param>
    /// <param name="family">Counterpart subclass cases.</param>
    public EndCapBrick(IBaseData data, IFamily family)
      : base(data, family, Positioning.OneDimensional) {
    }
    #endregion
  }
}
