/*
 * Defines an orientable cross-angle steel brick at the bottom position and a factory for it. Each
 * brick registers itself under its data's blueprint. When built, it takes its data from the
 * steelwork data provider and writes its orientation into the result. The factory returns either
 * four bricks (lonely to-end and to-start plus a senior/junior pair) or only the pair.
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
    public class CrossAngleBrick : BuildableSteelBrick, IOrientablePassingSteelBrick
    {
        public CrossAngleBrick(IBaseData data, IFamily family, BrickType brickType, bool isNormalOriented, string idExtension, string caption, Func<Bitmap> getPic)
            : base(data, data.AddIdentifier(family, idExtension, caption, getPic), brickType, Positioning.Bottom)
        {
            IsNormalOriented = isNormalOriented;
            IdentificationRegistry.Register<CrossAngleBrick>(data.Blueprint, this);
            // Build runs later with a context; the flag comes from a get-only property, so it is
            // fixed at construction.
            Build = context =>
            {
                var result = SteelworkDataProvider.Instance.GetData(context, this);
                result.NormalOrientation = IsNormalOriented;
                return result;
            };
        }

        public bool IsNormalOriented { get; }
    }

    public static class CrossAngleFactory
    {
        public static TypedTuple<CrossAngleBrick> GetTuple(IBaseData data, IFamily family)
        {
            // There is no caller-supplied id extension here, so every call for one data object
            // uses the same suffixes "_E", "_A", "_S" and "_J".
            var oneE = new CrossAngleBrick(data, family, BrickType.Lonely, true, "_E", (data.Caption ?? family.Caption) + " (to end)", data.GetPic);
            var oneA = new CrossAngleBrick(data, family, BrickType.Lonely, false, "_A", (data.Caption ?? family.Caption) + " (to start)", data.GetPic);
            // Only the pair gets the generated pair picture, and the junior reuses the senior's
            // function so both halves show one image. The lonely bricks use the data's own
            // picture.
            var twoS = new CrossAngleBrick(data, family, BrickType.Senior, true, "_S", (data.Caption ?? family.Caption) + " (to end)", Picturing.GenerateGetPicPair(data.DravarixId));
            var twoJ = new CrossAngleBrick(data, family, BrickType.Junior, false, "_J", (data.Caption ?? family.Caption) + " (to start)", twoS.GetPic);

            var crossAngles = new TypedTuple<CrossAngleBrick>(oneE, oneA, twoS, twoJ);

            // The link from senior to junior and the pair state are added after both bricks exist;
            // the junior itself gets no pair state.
            twoS.AddSuccessors(twoJ);
            twoS.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return crossAngles;
        }

        public static TypedTuple<CrossAngleBrick> GetPair(IBaseData data, IFamily family)
        {
            var twoS = new CrossAngleBrick(data, family, BrickType.Senior, true, "_S", (data.Caption ?? family.Caption) + " (to end)", Picturing.GenerateGetPicPair(data.DravarixId));
            var twoJ = new CrossAngleBrick(data, family, BrickType.Junior, false, "_J", (data.Caption ?? family.Caption) + " (to start)", twoS.GetPic);

            var crossAngles = new TypedTuple<CrossAngleBrick>(twoS, twoJ);

            twoS.AddSuccessors(twoJ);
            twoS.ProvidedStates.Add(CentralConnectorProperties.IsPair);
            return crossAngles;
        }
    }
}
