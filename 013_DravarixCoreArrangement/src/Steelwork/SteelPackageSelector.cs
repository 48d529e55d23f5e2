using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.ConnectionPoint;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Arrangement.Steelwork {
  /// <summary>
  /// Selector for a <see cref="SteelPackage"/>.
  /// </summary>
  public abstract class SteelPackageSelector : ISteelPackageSelector {
    #region properties
    /// <summary>
    /// All available <see cref="SteelPackage"/>s
    /// </summary>
    public SteelPackage[] SteelPackages { get; }
    #endregion
    #region constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="SteelPackageSelector"/> class.
    /// </summary>
    /// <param name="startBricks">The bricks the combinations start with.</param>
    /// <param name="factory">Factory for the packages; <see cref="SteelPackage.Factory"/> if omitted.</param>
    protected SteelPackageSelector(IList<IBrick> startBricks, SimplePackageFactory<SteelPackage> factory = null) {
      // All combinations are generated first, then filtered; IsAllowed is virtual and called from
      // this constructor, so overrides run before derived fields are initialised.
      var allPackages = BrickCombiner.GetFor(startBricks, factory ?? SteelPackage.Factory).ToArray();
      this.SteelPackages = allPackages.Where(p => p.IsValid && this.IsAllowed(p)).ToArray();
    }
    #endregion
    #region methods
    /// <summary>
    /// Returns true if the package can be chosen as predefined.
    /// </summary>
    /// <param name="package">The package.</param>
    /// <returns><c>true</c> if the package is allowed.</returns>
    protected virtual bool IsAllowed(SteelPackage package) => true;

    /// <summary>
    /// Returns the default package for the connection side.
    /// </summary>
    /// <param name="availablePackages">The packages to choose from.</param>
    /// <param name="data">The pre-selection data.</param>
    /// <returns>The chosen package or <see cref="UnavailableSteelPackage.Instance"/>.</returns>
    public virtual SteelPackage ChooseDefault(
        SteelPackage[] availablePackages,
        ISteelPreSelectionData data) {
      // The first package is the fallback for every side rule below; with null or empty input it
      // is the unavailable instance.
      var package = availablePackages?.FirstOrDefault() ?? UnavailableSteelPackage.Instance;

      if (availablePackages == null || availablePackages.Length == 0) {
        return package;
      }

      // Sides are checked in order EndSide, FrameSide, Cross; a side partly in several takes the
      // first match.
      if (data.Side.IsPartlyIn(ConnectionSide.EndSide)) {
        return availablePackages.FirstOrDefault(
                 r => r.Bricks.Any(b => b is EndCapBrick))
               ?? package;
      }

      if (data.Side.IsPartlyIn(ConnectionSide.FrameSide)) {
        return availablePackages.FirstOrDefault(
                 r => r.Bricks.Any(b => b is Regular.AngleBrick && b.ProvidedStates.Contains(CentralConnectorProperties.IsPair)))
               ?? package;
      }

      if (data.Side.IsPartlyIn(ConnectionSide.Cross)) {

        // Only when the fallback itself contains a clamp is a paired clamp preferred; otherwise
        // Cross keeps the first package.
        if (package.Bricks.Any(b => b is Cross.ClampBrick)) {
          return availablePackages.FirstOrDefault(
                   r => r.Bricks.Any(b => b is Cross.ClampBrick
                                          && b.ProvidedStates.Contains(CentralConnectorProperties.IsPair)))
                 ?? package;
        }
      }
      return package;
    }

    /// <summary>
    /// Search for a similar and suitable <see cref="SteelPackage"/> and returns, if found, the one.
    /// </summary>
    /// <param name="availablePackages">The packages to choose from.</param>
    /// <param name="data">The pre-selection data.</param>
    /// <param name="master">The package to compare with.</param>
    /// <returns>The similar package or <c>null</c>.</returns>
    public virtual SteelPackage ChooseSimilarOrNull(
        SteelPackage[] availablePackages,
        ISteelPreSelectionData data,
        SteelPackage master) {
      if (master == null) {
        return null;
      }

      // An identical package wins outright; availablePackages must not be null here, unlike in
      // ChooseDefault.
      if (availablePackages.Contains(master)) {
        return master;
      }

      // End sides match only by cap kind, never by Id or Family; a master with neither cap kind
      // yields null.
      if (data.Side.IsPartlyIn(ConnectionSide.EndSide)) {

        if (master.Bricks.Any(b => b is EndCapBrick)) {
          return availablePackages.FirstOrDefault(
                    r => r.Bricks.Any(b => b is EndCapBrick)
                  );
        }
        if (master.Bricks.Any(b => b is NoCapBrick)) {
          return availablePackages.FirstOrDefault(
                    p => p.Bricks.Any(b => b is NoCapBrick)
                  );
        }
        return null;
      }

      // Outside end sides, an equal Id is preferred over a mere Family match.
      var finding = availablePackages.FirstOrDefault(p => p.Id.Equals(master.Id));
      if (finding != null) {
        return finding;
      }

      finding = availablePackages.FirstOrDefault(p => p.Family.Equals(master.Family));
      if (finding != null) {
        return finding;
      }

      return null;
    }
    #endregion
  }
}
