using System;

namespace Dravarix.Base.Geometry;

public static class CoordinateSystemExtensions
{

    /// <summary>
    /// Returns a coordinate system that is moved from the given one
    /// by the given distance in the given direction.
    /// The orientation is not changed.
    /// <br/>
    /// The given coordinate system is not changed.
    /// </summary>
    public static ICoordinateSystem Move(this ICoordinateSystem coordSys
        , IDirection direction, double distance)
    {
        return new CoordinateSystem(
            coordSys.Origin.Offset(direction, distance),
            coordSys.Orientation
            );
    }

    /// <summary>
    /// Returns a coordinate system that has its origin at the given position.
    /// The orientation is not changed.
    /// <br/>
    /// The given coordinate system is not changed.
    /// </summary>
    public static ICoordinateSystem MoveTo(this ICoordinateSystem coordSys, IPosition newOrigin)
        => new CoordinateSystem(newOrigin, coordSys.Orientation);

    /// <summary>
    /// Returns a coordinate system that is rotated from the given one by the
    /// angle between the given directions.
    /// The rotation axis is calculated by <see cref="IDirection.Orthogonal(IDirection)"/>
    /// of the given <paramref name="initialDirection"/> and <paramref name="targetDirection"/>.
    /// If the resulting rotation axis is eg. East, calling this method
    /// with original Z direction North and target direction Up will return
    /// an orientation with Z positive East.
    /// <br/>
    /// The given coordinate system is not changed. The given directions will
    /// not be changed.
    /// </summary>
    public static ICoordinateSystem Rotate(this ICoordinateSystem coordSys,
        IDirection initialDirection, IDirection targetDirection)
    {
        IDirection rotationAxis = initialDirection.Orthogonal(targetDirection);
        return Rotate(coordSys, rotationAxis,
            initialDirection.OrientedAngle(targetDirection, rotationAxis));
    }

    public static ICoordinateSystem Rotate(this ICoordinateSystem coordSys,
        IDirection initialDirection, IDirection targetDirection,
        Func<IDirection> getFallbackRotationAxis)
    {
        IDirection rotationAxis = initialDirection.IsAlmostSameOrOpposite(
            targetDirection, RectilinearDirection.DegreesTolerance)
            ? getFallbackRotationAxis()
            : initialDirection.Orthogonal(targetDirection);

        return Rotate(coordSys, rotationAxis,
            initialDirection.OrientedAngle(targetDirection, rotationAxis));
    }

    /// <summary>
    /// Returns a coordinate system that is rotated from the given one by the
    /// given angle about the given axis. The axis' direction is evaluated
    /// with right-hand-logic, like the rotation about axis methods of the
    /// directions.
    /// <br/>
    /// The given coordinate system is not changed. The rotation axis will
    /// not be changed.
    /// </summary>
    public static ICoordinateSystem Rotate(this ICoordinateSystem coordSys,
        IDirection axis, double degrees)
    {
        if (axis == null)
        {
            throw new ArgumentNullException(nameof(axis));
        }

        var newOrientation = coordSys.Orientation.Rotate(axis, degrees);
        return new CoordinateSystem(coordSys.Origin, newOrientation);
    }

    /// <summary>
    /// Returns a coordinate system that has the given orientation.
    /// The origin is not changed.
    /// <br/>
    /// The given coordinate system is not changed.
    /// </summary>
    public static ICoordinateSystem RotateTo(this ICoordinateSystem coordSys, IOrientation newOrientation)
        => new CoordinateSystem(coordSys.Origin, newOrientation);
}
