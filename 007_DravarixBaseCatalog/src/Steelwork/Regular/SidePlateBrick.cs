/*
 * Defines steel plates on the first or second side of a profile, and a factory that groups them
 * into mirrored sets. Each plate's id combines its brick type extension with the side shortcut,
 * and aligned plates demand the alignment property of their side. The factory builds a senior on
 * the first side and a junior on the second, optionally with two lonely plates. For asymmetric
 * plates it repeats that with data and mirror data swapped.
 */
using System.Drawing;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork.Regular
{
  public class SidePlateBrick : RegularSteelBrick
  {
    internal SidePlateBrick(IBaseData data, IFamily family, BrickType brickType, Positioning positioning, System.Func<Image> getPic, bool alignedSide = true) : base(data, AddIdentifier(data, family, brickType, positioning, getPic), brickType, positioning)
    {
      // With alignedSide false any positioning is accepted and no alignment demand is made; with
      // true, only the two sides get past the switch.
      if (alignedSide)
      {
        switch (positioning)
        {
          case Positioning.FirstSide:
            Demand(SteelConnectionProperties.FirstSideAligned);
            break;
          case Positioning.SecondSide:
            Demand(SteelConnectionProperties.SecondSideAligned);
            break;
          default : throw new System.ArgumentOutOfRangeException(nameof(positioning), positioning, "Only FirstSide and SecondSide allowed.");
        }
      }
    }

    private static IIdentifier AddIdentifier(IBaseData data, IFamily family, BrickType brickType, Positioning positioning, System.Func<Image> getPic)
    {
      return data.AddIdentifier(family, brickType.ToIdExtension() + "_" + positioning.GetShortcut(), data.Caption + " (" + positioning.GetSideCaption() + ")", getPic);
    }
  }

  public static class SidePlateBrickFactory
  {
    public static TypedTuple<SidePlateBrick> GetSimpleSymmetricPair(IBaseData data, IFamily family, IBaseData mirrorData = null, bool alignedSides = true, bool withLonelys = true)
    {
      // Without mirror data both sides come from the same data object, which gives the symmetric
      // case.
      mirrorData = mirrorData ?? data;

      var lonelyA = withLonelys ? new SidePlateBrick(data, family, BrickType.Lonely, Positioning.FirstSide, data.GetPic, alignedSides) : null;
      var lonelyB = withLonelys ? new SidePlateBrick(mirrorData, family, BrickType.Lonely, Positioning.SecondSide, mirrorData.GetPic, alignedSides) : null;

      // The junior is built from the mirror data but reuses the senior's pair picture, and only
      // the senior gets the successor link and the pair state.
      var senior = new SidePlateBrick(data, family, BrickType.Senior, Positioning.FirstSide, Picturing.GenerateGetPicPair(data.DravarixId), alignedSides);
      var junior = new SidePlateBrick(mirrorData, family, BrickType.Junior, Positioning.SecondSide, senior.GetPic, alignedSides);
      senior.AddSuccessors(junior);
      senior.ProvidedStates.Add(CentralConnectorProperties.IsPair);

      // When lonely bricks are skipped they are null, so they must be kept out of the returned
      // tuple.
      if (!withLonelys) return new TypedTuple<SidePlateBrick>(senior, junior);

      var bricks = new TypedTuple<SidePlateBrick>(lonelyA, lonelyB, senior, junior);
      return bricks;
    }

    public static TypedTuple<SidePlateBrick> GetSimpleAsymmetricPairs(IBaseData data, IFamily family, IBaseData mirrorData, bool alignedSides = true, bool withLonelys = true)
    {
      var pairA = GetSimpleSymmetricPair(data, family, mirrorData, alignedSides, withLonelys);
      var pairB = GetSimpleSymmetricPair(mirrorData, family, data, alignedSides, withLonelys);
      // Only the second set, built with data and mirror data swapped, gets the inverted length
      // movement. With lonely bricks that is four bricks per set and eight in all; without them,
      // four in all.
      foreach (var inverted in pairB)
      {
        inverted.ProvidedStates.Add(EndConnectorProperties.InvertSideConnectorLengthMovement);
      }

      Identification.Reconstruction.Reconstructor.ReconstructorUtils.Mirror(data, mirrorData);
      return new TypedTuple<SidePlateBrick>(pairA.Concat(pairB).ToArray());
    }
  }
}
