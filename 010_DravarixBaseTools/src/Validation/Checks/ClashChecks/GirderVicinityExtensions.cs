/*
 * Builds clash volume boxes for synchronizable objects. Pipe supports get boxes from the extent
 * data of their attas. Connection points get boxes from the extent data of their fittings, plus
 * boxes computed from start or end connector design parameters. Boxes are first created in local
 * coordinates from catalog extents or parameter-derived points, then moved to world placement by
 * TransformFor. Any other synchronizable yields no boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork.Assembler;
using Dravarix.Base.Catalog.Steelwork.Palettes;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Tools.Validation.Checks.ClashChecks;

public static class GirderVicinityExtensions
{
    #region Extension methods

    /// <summary>
    /// The pipe-support test comes first, so an object that is both types takes the pipe-support
    /// path.
    /// </summary>
    public static IEnumerable<IVolumeBox> GetBoxes(this ISynchronizable synchro)
    {
        if (synchro is IPipeSupport pipeSupport)
        {
            return pipeSupport.GetBoxes();
        }

        if (synchro is IConnectionPoint connectionPoint)
        {
            return connectionPoint.GetBoxes();
        }

        return Enumerable.Empty<IVolumeBox>();
    }

    /// <summary>
    /// Lazy iterator. An atta is skipped when it has no blueprint, no catalog data, or no
    /// registered extents. Every box is placed at the support's TailPosition but turned by the
    /// atta's own orientation.
    /// </summary>
    public static IEnumerable<IVolumeBox> GetBoxes(this IPipeSupport support)
    {
        foreach (var atta in support.Data.AllAttas)
        {
            if (atta.Blueprint != null && BaseData.ViaCatalogId.TryGet(atta.Blueprint.CatalogId, out var data))
            {
                if (!TryGetVolumeBoxes(data.DravarixId, out var boxes))
                    continue;

                foreach (var box in boxes)
                {
                    yield return box.TransformFor(support.Data.TailPosition, atta.Orientation);
                }
            }
        }
    }

    /// <summary>
    /// Lazy iterator. For each fitting with catalog data it yields extent boxes first, then
    /// start-connector boxes, then end-connector boxes. Each box is placed with the fitting's own
    /// position and orientation.
    /// </summary>
    public static IEnumerable<IVolumeBox> GetBoxes(this IConnectionPoint point)
    {
        foreach (var fitting in point.Data.Fittings)
        {
            if (BaseData.ViaCatalogId.TryGet(fitting.Blueprint.CatalogId, out var data))
            {
                if (TryGetVolumeBoxes(data.DravarixId, out var boxes))
                {
                    foreach (var box in boxes)
                    {
                        yield return box.TransformFor(fitting);
                    }
                }

                // Start-connector boxes are produced only when IsPartlyIn does not report the side
                // as touching End.
                if (!point.Data.Side.IsPartlyIn(ConnectionSide.End))
                {
                    if (data is StartConnectorData cData)
                    {
                        foreach (var box in cData.GetVolumeBoxes(fitting))
                        {
                            yield return box.TransformFor(fitting);
                        }
                    }
                }

                // End-connector boxes need the side to be in neither Start nor End according to
                // IsPartlyIn.
                if (!point.Data.Side.IsPartlyIn(ConnectionSide.Start, ConnectionSide.End))
                {
                    if (data is EndConnectorData fcData)
                    {
                        foreach (var box in fcData.GetVolumeBoxes(fitting))
                        {
                            yield return box.TransformFor(fitting);
                        }
                    }
                }
            }
        }
    }

    #endregion

    #region Extents

    /// <summary>
    /// Returns false, with volumeBoxes left null, when either the item registry lookup or the
    /// extent lookup fails. Extents that are not valid are dropped. This means true can come with
    /// an empty list.
    /// </summary>
    private static Boolean TryGetVolumeBoxes(String dravarixId, out IEnumerable<DefaultVolumeBox> volumeBoxes)
    {
        volumeBoxes = null;
        if (!ItemDataRegistry.ViaDravarixId.TryGet(dravarixId, out var sd))
            return false;

        if (!ExtentData.ViaExtentDravarixId.TryGet(sd.ExtentDravarixId, out var extents))
            return false;

        List<DefaultVolumeBox> boxes = new();
        foreach (var extent in extents)
        {
            if (!extent.IsValid)
                continue;

            var box = extent.ToVolumeBox();
            boxes.Add(box);
        }

        volumeBoxes = boxes;
        return true;
    }

    /// <summary>
    /// Passes the bounds in the constructor's order: min and max X, then Y, then Z.
    /// </summary>
    private static DefaultVolumeBox ToVolumeBox(this IExtentData extend)
    {
        return new(extend.MinimumX, extend.MaximumX, extend.MinimumY, extend.MaximumY, extend.MinimumZ,
            extend.MaximumZ);
    }

    #endregion

    #region Connectors

    /// <summary>
    /// LENA, LENB and LENC are summed into cumulative distances along local Y, and halfSpread
    /// offsets rows in X. For example, LENA=100, LENB=50, LENC=30 and SPAN=400 give Y positions
    /// 100, 150 and 180 with X offsets of ±40. Plain shapes use the centre line only. Parallel
    /// shapes mirror the same positions at +halfSpread and −halfSpread. PlusX shapes use all three
    /// rows. An unknown shape throws when the sequence is enumerated.
    /// </summary>
    private static IEnumerable<DefaultVolumeBox> GetVolumeBoxes(this StartConnectorData data,
        IAddinFittingElement fitting)
    {
        var dp = fitting.DesignParameter;
        var lena = dp["LENA"];
        var lenab = lena + dp["LENB"];
        var lenabc = lenab + dp["LENC"];
        var halfSpread = 0.1 * dp["SPAN"];
        switch (data.Shape)
        {
            case StartShape.None:
                yield break;
            case StartShape.One:
                yield return GetBoxFor(lena);
                break;
            case StartShape.Two:
                yield return GetBoxFor(lena);
                yield return GetBoxFor(lenab);
                break;
            case StartShape.Three:
                yield return GetBoxFor(lena);
                yield return GetBoxFor(lenab);
                yield return GetBoxFor(lenabc);
                break;
            case StartShape.ParallelOne:
                yield return GetBoxFor(lena, halfSpread);
                yield return GetBoxFor(lena, -halfSpread);
                break;
            case StartShape.ParallelTwo:
                yield return GetBoxFor(lena, halfSpread);
                yield return GetBoxFor(lenab, halfSpread);
                yield return GetBoxFor(lena, -halfSpread);
                yield return GetBoxFor(lenab, -halfSpread);
                break;
            case StartShape.ParallelThree:
                yield return GetBoxFor(lena, halfSpread);
                yield return GetBoxFor(lenab, halfSpread);
                yield return GetBoxFor(lenabc, halfSpread);
                yield return GetBoxFor(lena, -halfSpread);
                yield return GetBoxFor(lenab, -halfSpread);
                yield return GetBoxFor(lenabc, -halfSpread);
                break;
            case StartShape.PlusX:
                yield return GetBoxFor(lena, halfSpread);
                yield return GetBoxFor(lena);
                yield return GetBoxFor(lena, -halfSpread);
                break;
            case StartShape.PlusXTwo:
                yield return GetBoxFor(lena, halfSpread);
                yield return GetBoxFor(lenab, halfSpread);
                yield return GetBoxFor(lena);
                yield return GetBoxFor(lenab);
                yield return GetBoxFor(lena, -halfSpread);
                yield return GetBoxFor(lenab, -halfSpread);
                break;
            case StartShape.PlusXThree:
                yield return GetBoxFor(lena, halfSpread);
                yield return GetBoxFor(lenab, halfSpread);
                yield return GetBoxFor(lenabc, halfSpread);
                yield return GetBoxFor(lena);
                yield return GetBoxFor(lenab);
                yield return GetBoxFor(lenabc);
                yield return GetBoxFor(lena, -halfSpread);
                yield return GetBoxFor(lenab, -halfSpread);
                yield return GetBoxFor(lenabc, -halfSpread);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Without an XC parameter no boxes are produced. Otherwise the C point is the centre, and the
    /// D and E vectors are added and subtracted to place the boxes. For example, XC=0 and XD=100
    /// give OutwardsLine boxes at X=100 and X=−100. SquareWithAngles combines both vectors into
    /// four points. Flange, InwardsTurnedLine and StartEndPair yield nothing, and any other palette
    /// type throws on enumeration.
    /// </summary>
    private static IEnumerable<DefaultVolumeBox> GetVolumeBoxes(this EndConnectorData data,
        IAddinFittingElement fitting)
    {
        var dp = fitting.DesignParameter;
        if (!dp.ContainsKey("XC"))
            yield break;

        var xc = dp["XC"];
        var yc = dp["YC"];
        var zc = dp["ZC"];
        var xd = dp["XD"];
        var yd = dp["YD"];
        var zd = dp["ZD"];
        var xe = dp["XE"];
        var ye = dp["YE"];
        var ze = dp["ZE"];
        var xa = dp["XA"];
        var xb = dp["XB"];
        var ya = dp["YA"];
        var yb = dp["YB"];
        var za = dp["ZA"];
        var zb = dp["ZB"];
        var scnw = dp["SCNW"];
        var scln = dp["SCLN"];
        var scxt = dp["SCXT"];
        switch (data.PaletteType.Type)
        {
            case PaletteType.NoPalette:
                yield return GetBoxFor(xc, yc, zc, scnw);
                break;
            case PaletteType.OutwardsLine:
                yield return GetBoxFor(xc + xd, yc + yd, zc + zd, scnw);
                yield return GetBoxFor(xc - xd, yc - yd, zc - zd, scnw);
                break;
            case PaletteType.OutwardsTurnedLine:
                yield return GetBoxFor(xc + xe, yc + ye, zc + ze, scnw);
                yield return GetBoxFor(xc - xe, yc - ye, zc - ze, scnw);
                break;
            case PaletteType.SquareWithAngles:
                yield return GetBoxFor(xc + xd + xe, yc + yd + ye, zc + zd + ze, scnw);
                yield return GetBoxFor(xc + xd - xe, yc + yd - ye, zc + zd - ze, scnw);
                yield return GetBoxFor(xc - xd + xe, yc - yd + ye, zc - zd + ze, scnw);
                yield return GetBoxFor(xc - xd - xe, yc - yd - ye, zc - zd - ze, scnw);
                break;
            case PaletteType.Flange:
            case PaletteType.InwardsTurnedLine:
            case PaletteType.StartEndPair:
                yield break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    #endregion

    #region Generator and transformer

    /// <summary>
    /// The first argument is Y, not X. The box starts at the point (x, y, 0) and is grown by 5 in X
    /// and Y and by penetration, 20 by default, in Z.
    /// </summary>
    private static DefaultVolumeBox GetBoxFor(Double y, Double x = 0, Double penetration = 20)
    {
        DefaultVolumeBox box = new(new Position(x, y, 0));
        box.ExpandBy(5, 5, penetration);
        return box;
    }

    /// <summary>
    /// Here size is halved in X and Z, while penetration applies along Y, unlike the other
    /// overload.
    /// </summary>
    private static DefaultVolumeBox GetBoxFor(Double x, Double y, Double z, Double size, Double penetration = 20)
    {
        DefaultVolumeBox box = new(new Position(x, y, z));
        box.ExpandBy(0.5 * size, penetration, 0.5 * size);
        return box;
    }

    /// <summary>
    /// Places the box at the element's own position with the element's orientation.
    /// </summary>
    private static IVolumeBox TransformFor(this DefaultVolumeBox box, IAddinOrientedElement element)
    {
        return TransformFor(box, element.Position, element.Orientation);
    }

    /// <summary>
    /// Takes the first two extreme corners as the box bounds and rebuilds them as an oriented box
    /// in the new orientation to get corners in that orientation. Both corners are then shifted by
    /// newCenter, which yields an oriented box at the new location.
    /// </summary>
    private static IVolumeBox TransformFor(this DefaultVolumeBox box, IPosition newCenter,
        IOrientation newOrientation)
    {
        // get the original corners
        var corners = box.ExtremeCorners.ToArray();
        corners = new OrientedVolumeBox(corners[0].X, corners[1].X, corners[0].Y, corners[1].Y, corners[0].Z, corners[1].Z, newOrientation).ExtremeCorners.ToArray();

        return new OrientedVolumeBox(newOrientation,
            new Position(corners[0].X + newCenter.X, corners[0].Y + newCenter.Y, corners[0].Z + newCenter.Z),
            new Position(corners[1].X + newCenter.X, corners[1].Y + newCenter.Y, corners[1].Z + newCenter.Z));
    }

    #endregion
}
