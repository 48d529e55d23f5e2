/*
 * Keeps one shared array of filterable packages and picks the most likely package for a pipe point
 * Id. The array is null until SetPackages runs, so that call must come before any lookup or
 * provider initialisation.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public static class PipePackageRegistry
  {
    public static IPackage[] AllFilterablePackages { get; private set; }

    public static void SetPackages(IEnumerable<IPackage> filterablePackages)
    {
      // ToArray takes a snapshot, so later changes to the source sequence do not show up here.
      AllFilterablePackages = filterablePackages.ToArray();
    }

    public static IPackage GetLikelyPackage(RowIdentifier pipePointId, PipeBaseType fallbackPipeBaseType)
    {
      // Example: if packages P1 and P2 both match the Id and only P2's PipeEndBrick is listed in
      // the fallback base type, P2 is chosen. Otherwise the first match is returned, and null if
      // nothing matches.
      var matchingPackages = AllFilterablePackages.Where(p => p.Id.Equals(pipePointId)).ToArray();
      IPackage chosenPackage = null;
      PipeEndBrick baseQuestion = null;

      if (fallbackPipeBaseType != null)
      {
        foreach (var package in matchingPackages)
        {
          // Max. 1 PipeEndBrick in package
          baseQuestion = package.Bricks.OfType<PipeEndBrick>().FirstOrDefault();
          if (baseQuestion != null && fallbackPipeBaseType.PipeEndBricks.Contains(baseQuestion))
          {
            chosenPackage = package;
            break;
          }
        }
      }

      return chosenPackage ?? matchingPackages.FirstOrDefault();
    }
  }
}
