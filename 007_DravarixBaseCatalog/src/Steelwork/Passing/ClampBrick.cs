/*
 * Defines a steel brick that carries an orientation flag, and a factory that creates sets of such
 * clamp bricks for one data object. Each brick registers itself under the data's blueprint and
 * builds its result from the steelwork data provider, stamping its own orientation onto that
 * result. The factory offers four bricks (two lonely plus a senior/junior pair), a single lonely
 * brick, or only the pair. It links each pair's senior to its junior.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork.Passing
{
  public class ClampBrick : BuildableSteelBrick, IOrientablePassingSteelBrick
  {
    public ClampBrick(IBaseData data, IFamily family, BrickType brickType, bool isNormalOriented, string idExtension, string caption, Func<Bitmap> getPic)
      : base(data, data.AddIdentifier(family, idExtension, caption, getPic), brickType, Positioning.Bottom)
    {
      IsNormalOriented = isNormalOriented;
      IdentificationRegistry.Register<ClampBrick>(data.Blueprint, this);
      // The orientation is written onto the provider's result at every build, so the result always
      // carries this brick's flag.
      Build = context =>
      {
        var result = SteelworkDataProvider.Instance.GetData(context, this);
        result.NormalOrientation = IsNormalOriented;
        return result;
      };
    }

    public bool IsNormalOriented { get; }
  }

  public static class ClampBrickFactory
  {
    public static TypedTuple<ClampBrick> GetTuple(IBaseData data, IFamily family, string idExtension = "")
    {
      // Captions fall back to the family caption when the data has none. For example, idExtension
      // "X" with a null data caption and family caption "Clamp" gives the id suffix "X_E" and the
      // caption "Clamp (to end)".
      var oneE = new ClampBrick(data, family, BrickType.Lonely, true, idExtension + "_E", (data.Caption ?? family.Caption) + " (to end)", data.GetPic);
      var oneA = new ClampBrick(data, family, BrickType.Lonely, false, idExtension + "_A", (data.Caption ?? family.Caption) + " (to start)", data.GetPic);
      var twoS = new ClampBrick(data, family, BrickType.Senior, true, idExtension + "_S", (data.Caption ?? family.Caption) + " (to end)", Picturing.GenerateGetPicPair(data.DravarixId));
      // The junior reuses the senior's picture function, so both halves of the pair show the same
      // generated pair picture.
      var twoJ = new ClampBrick(data, family, BrickType.Junior, false, idExtension + "_J", (data.Caption ?? family.Caption) + " (to start)", twoS.GetPic);

      var crossAngles = new TypedTuple<ClampBrick>(oneE, oneA, twoS, twoJ);

      // Only the senior is linked to the junior and marked as a pair; the junior receives no pair
      // state.
      twoS.AddSuccessors(twoJ);
      twoS.ProvidedStates.Add(CentralConnectorProperties.IsPair);
      return crossAngles;
    }

    public static TypedTuple<ClampBrick> GetSingle(IBaseData data, IFamily family, string idExtension = "")
    {
      // The single brick takes the id extension unchanged and uses the pair picture rather than
      // the data's own picture.
      var oneE = new ClampBrick(data, family, BrickType.Lonely, true, idExtension, data.Caption ?? family.Caption, Picturing.GenerateGetPicPair(data.DravarixId));
      var result = new TypedTuple<ClampBrick>(oneE);

      return result;
    }

    public static TypedTuple<ClampBrick> GetPair(IBaseData data, IFamily family, string idExtension = "")
    {
      var twoS = new ClampBrick(data, family, BrickType.Senior, true, idExtension + "_S", (data.Caption ?? family.Caption) + " (to end)", Picturing.GenerateGetPicPair(data.DravarixId));
      var twoJ = new ClampBrick(data, family, BrickType.Junior, false, idExtension + "_J", (data.Caption ?? family.Caption) + " (to start)", twoS.GetPic);

      var crossAngles = new TypedTuple<ClampBrick>(twoS, twoJ);

      twoS.AddSuccessors(twoJ);
      twoS.ProvidedStates.Add(CentralConnectorProperties.IsPair);
      return crossAngles;
    }
  }
}
