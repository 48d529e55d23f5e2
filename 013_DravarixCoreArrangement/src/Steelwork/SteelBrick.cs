using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Catalog.Profile;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Identification;
using System;
using System.Drawing;

namespace Dravarix.Core.Arrangement.Steelwork {
  /// <summary>
  /// A simple SteelBrick.
  /// </summary>
  public class SteelBrick : Brick, ISteelBrick {
    #region properties
    /// <summary>
    /// Data for performing calculations and parts insertions.
    /// </summary>
    public IBaseData Data { get; }

    /// <summary>
    /// Identifier of the brick. This may be missing (<c>null</c>) for several subclasses.
    /// </summary>
    public IIdentifier IdentifierOrNull { get; protected set; }

    /// <summary>
    /// If the brick is <see cref="IPictured"/> it returns their one.
    /// Otherwise it returns the presentation of the base class.
    /// </summary>
    public override Func<Image> GetPic {
      // Falls back to the base picture when the identifier is null or not IPictured; this relies
      // on AsIf yielding null in those cases.
      get => this.IdentifierOrNull.AsIf<IPictured, Func<Image>>(x => x.GetPic) ?? base.GetPic;
    }
    #endregion
    #region constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="SteelBrick"/> class.
    /// </summary>
    /// <param name="caption">Captionfor UI.</param>
    public SteelBrick(string caption)
      : base(caption) {
      // Caption-only bricks carry neither identifier nor data, so consumers must handle both as
      // null.
      this.IdentifierOrNull = null;
      this.Data = null;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SteelBrick"/> class.
    /// </summary>
    /// <param name="data">Data for performing calculations and parts insertions.</param>
    /// <param name="identifier">Identifier of the brick.</param>
    public SteelBrick(IBaseData data, IIdentifier identifier)
      : base(identifier.Caption) {

      // The identifier is kept even when data is missing, so the picture lookup still works.
      this.IdentifierOrNull = identifier;

      // Without data no states are provided; Data then stays null rather than throwing.
      if (data == null) {
        return;
      }
      this.Data = data;

      // The data's states become states this brick provides, which package filtering such as
      // IsPair checks can see.
      this.ProvidedStates.Add(data.States);
    }
    #endregion
  }
}
