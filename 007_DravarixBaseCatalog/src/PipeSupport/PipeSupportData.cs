/*
 * A read-only view of one pipe support. Most values are forwarded at each read from the chooser's
 * current context pre-data, its selected package, or the builder's attas, so they follow the
 * latest choice and build. PipeBaseTypeOrNull first looks for the base type whose end bricks the
 * pre-data states fulfil earliest. If none fits, it falls back to the base type that lists the
 * selected package's end brick, and returns null when neither applies.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Fullblock;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public class PipeSupportData : IPipeSupportData
  {
    public PipeSupportData(IPipePoint pipePoint, IPipeOwning owning, IPipeSupportChooser chooser, IPipeSupportBuilder builder)
    {
      PipePoint = pipePoint;
      Owning = owning;
      Chooser = chooser;
      Builder = builder;
    }

    public IPipePoint PipePoint { get; }
    public IPipeOwning Owning { get; }
    private IPipeSupportChooser Chooser { get; }
    private IPipeSupportBuilder Builder { get; }

    public IPackage SelectedPackage => Chooser.SelectedPackage;

    public IEnumerable<IPackage> AvailablePackages
    {
      get { return Chooser.AvailablePackages; }
    }

    public RowIdentifier PackageId
    {
      get { return Chooser.SelectedPackage?.Id; }
    }

    public PipeBaseType PipeBaseTypeOrNull
    {
      get
      {
        // The states come from PipeSupportStates built over the current pre-selection data.
        var bestPipeBase = GetBestPipeBaseType(new PipeSupportStates(Chooser.CurrentContext.PreData).States);
        if (bestPipeBase != null)
        {
          return bestPipeBase;
        }

        if (SelectedPackage != null)
        {
          // falls lt. Paket Frage beantworten keine PipeBaseType enthalten
          var endBrick = SelectedPackage.Bricks
            .OfType<PipeEndBrick>()
            .FirstOrDefault();
          var baseTypeFromPackage = PipeBaseTypes.All
            .FirstOrDefault(p => p.PipeEndBricks.Contains(endBrick));
          if (baseTypeFromPackage != null)
          {
            return baseTypeFromPackage;
          }
        }

        return null;
      }
    }

    public double PipeClearance
    {
      get { return Chooser.CurrentContext.PreData.PipeClearance; }
    }

    public double CenterDistance
    {
      get { return Chooser.CurrentContext.PreData.CenterDistance; }
    }

    public double OwningWidth
    {
      get { return Chooser.CurrentContext.PreData.OwningWidth; }
    }

    public IDirection DirectionToBase
    {
      get { return Chooser.CurrentContext.PreData.DirectionToBase; }
    }

    public double WidthOnBase
    {
      get
      {
        // Needs a selected package. The width defaults to 180.0 when the package's information
        // states lack it.
        return Chooser.SelectedPackage.InformationStates.GetStateOf(PipeSupportProperties.WidthOnBase, 180.0);
      }
    }

    public IPosition AidPosition
    {
      get { return PipePoint.Position; }
    }

    public IPosition TailPosition => Chooser.CurrentContext.PreData.TailPosition;

    public IEnumerable<IAddinAttaElement> AllAttas => Builder.Attas;

    /// <summary>
    /// Every atta except the builder's master atta.
    /// </summary>
    public IEnumerable<IAddinAttaElement> SubAttas => Builder.Attas.Where(a => !a.Equals(Builder.MasterAtta));

    /// <summary>
    /// For each base type, counts the end bricks before the first one the states fulfil, and the
    /// lowest count wins. Ties keep the earlier type. Example: A first fulfilled at its third brick
    /// (count 2) and B at its first (count 0) gives B. If no type is fulfilled, the result is null.
    /// </summary>
    private static PipeBaseType GetBestPipeBaseType(Configuration.StateSet stateSet)
    {
      PipeBaseType bestPipeBaseType = null;
      int nBricksForBestPipeBaseType = int.MaxValue;

      foreach (var pipeBaseType in PipeBaseTypes.All)
      {
        var nBricks = 0;
        var fulfilled = false;
        foreach (var endBrick in pipeBaseType.PipeEndBricks)
        {
          if (endBrick.IsFulfilledBy(stateSet))
          {
            fulfilled = true;
            break;
          }

          nBricks++;
        }

        if (fulfilled && nBricks < nBricksForBestPipeBaseType)
        {
          nBricksForBestPipeBaseType = nBricks;
          bestPipeBaseType = pipeBaseType;
        }
      }

      return bestPipeBaseType;
    }

    public bool IsOwning(IAddinSectionElement section)
    {
      // A null section is never the owning.
      if (section == null)
      {
        return false;
      }

      return section.Equals(Owning.Element);
    }
  }
}
