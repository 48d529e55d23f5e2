using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Linq;
using Direction = Dravarix.Base.Geometry.Direction;

namespace Dravarix.Core.Geometry;

public static class ElementVolumeBox
{
    /// <summary>
    /// Create the volume box in the world coordinate system.
    /// </summary>
    public static DefaultVolumeBox CreateDefault(IAddinElement element)
    {
        if (element is Element elem
            && elem.DbElement.GetDoubleArray(DbAttributeInstance.WVOL) is { Length: 6 } wvol)
        {
            return new DefaultVolumeBox(
                xMin: wvol[0],
                xMax: wvol[3],
                yMin: wvol[1],
                yMax: wvol[4],
                zMin: wvol[2],
                zMax: wvol[5]);
        }
        else
            return new DefaultVolumeBox();
    }
    
    public static DefaultVolumeBox CreateDefault(IEnumerable<IAddinElement> elements)
        => new (elements.Select(e => CreateDefault(e)).OfType<IVolumeBox>().ToArray());

    /// <summary>
    /// Returns the volume in local space. The result does not depend on Element.Orientation, but
    /// when the result volume gets added to Position then no orientation as well as no position are
    /// part of the result. If the result volume gets also added to Orientation then no orientation
    /// is contained in the result.
    /// </summary>
    public static OrientedVolumeBox CreateOriented(IAddinOrientedElement element)
        => new(element.Orientation, GetLocalVolumeCorners(element).ToArray());

    /// <summary>
    /// Returns the volume in space determined by explicitOrientation or Element.Orientation. The
    /// result does not depend on Element.Orientation, but when the result volume gets
    /// added to Position then Element.Orientation is part of the result. If the result volume gets
    /// also added to explicitOrientation then the result contains no orientation.
    /// </summary>
    public static OrientedVolumeBox CreateOriented(IAddinElement element, IOrientation? explicitOrientation = null)
        => new(explicitOrientation ?? OrientationFactory.DefaultOrientation,
               Enumerable.Repeat(CreateDefault(element), 1).OfType<IVolumeBox>());

    /// <summary>
    /// Returns the volume in orientation space as if the element was owned by an element which had
    /// the specified orientation.
    /// </summary>
    public static OrientedVolumeBox CreateOriented(IOrientation orientation, IEnumerable<IAddinElement> elements)
        => new(orientation, elements.Select(e => e is IOrientedElement oriented
                                                ? CreateOriented((IAddinOrientedElement)oriented)
                                                : CreateOriented(e, orientation)));

    private static IEnumerable<IPosition> GetLocalVolumeCorners(IAddinOrientedElement element)
    {
        double[] localVolume;
        try
        {
            var dbElement = ((Element) element).DbElement;
            DbQualifier qualifier =  new()
            {
                wrtQualifier = dbElement
            };
            localVolume = dbElement.GetDoubleArray(DbAttributeInstance.LVOL, qualifier);
        }
        catch
        {
            yield break;
        }

        IPosition position;
        IOrientation orientation;

        if (element is ITubing tubing)
        {
            var previous = tubing.PreviousOrNull;
            if (previous is not null)
            {
                position = previous.Position;
                orientation = previous.Orientation;
            }
            else
            {
                position = tubing.ArrivePoint.Position;
                var direction = tubing.Direction;
                orientation = OrientationFactory.CreateWithXZ(direction,
                    direction.IsAlmostSameOrOpposite(Direction.Up, 0.5)
                        ? Direction.North
                        : Direction.Up);
            }
        }
        else
        { 
            position = element.Position;
            orientation = element.Orientation;
        }

        if (element is IStraightStructuralGenericSection)
        {
            try
            {
                orientation = ((Element)element).DbElement.GetOrientation(DbAttributeInstance.ORI).ToIOrientation();
            }
            catch
            {
                yield break;
            }
        }

        yield return position
                .Offset(orientation.X, localVolume[0])
                .Offset(orientation.Y, localVolume[1])
                .Offset(orientation.Z, localVolume[2]);

        yield return position
                .Offset(orientation.X, localVolume[0])
                .Offset(orientation.Y, localVolume[1])
                .Offset(orientation.Z, localVolume[5]);

        yield return position
                .Offset(orientation.X, localVolume[0])
                .Offset(orientation.Y, localVolume[4])
                .Offset(orientation.Z, localVolume[2]);

        yield return position
                .Offset(orientation.X, localVolume[0])
                .Offset(orientation.Y, localVolume[4])
                .Offset(orientation.Z, localVolume[5]);

        yield return position
                .Offset(orientation.X, localVolume[3])
                .Offset(orientation.Y, localVolume[1])
                .Offset(orientation.Z, localVolume[2]);

        yield return position
                .Offset(orientation.X, localVolume[3])
                .Offset(orientation.Y, localVolume[1])
                .Offset(orientation.Z, localVolume[5]);

        yield return position
                .Offset(orientation.X, localVolume[3])
                .Offset(orientation.Y, localVolume[4])
                .Offset(orientation.Z, localVolume[2]);

        yield return position
                .Offset(orientation.X, localVolume[3])
                .Offset(orientation.Y, localVolume[4])
                .Offset(orientation.Z, localVolume[5]);
    }
}
