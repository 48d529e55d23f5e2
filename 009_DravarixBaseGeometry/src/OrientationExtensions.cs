using System;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry;

public static class OrientationExtensions
{
    /// <summary>
    /// Returns the orientation of a camera, for which the position's position is its destination;
    /// in other words, a camera looking along the given <paramref name="viewDirection"/>.
    /// <br/>
    /// The resulting orientation has the camera's Z direction pointing backwards, that is
    /// Z is the opposite of the given view direction.
    /// <br/>
    /// The roll angle is specified with the opposite of the view direction, meaning
    /// GPS style. The angle is given in degrees.
    /// </summary>
    public static IOrientation CreateFromCamera(IDirection viewDirection, double rollAngle)
    {
        // Up is the default camera direction.
        IDirection frontViewDirection = viewDirection.IsAlmostSameOrOpposite(Direction.Up, 0.000001)
            ? Direction.North
            : Direction.Up;

        var rotatedFrontViewDirection = frontViewDirection.RotateAbout(viewDirection, rollAngle);

        return OrientationFactory.CreateWithZY(viewDirection.Opposite(), rotatedFrontViewDirection);
    }

    /// <summary>
    /// Returns the orientation of a camera, for which the position's position is its destination;
    /// in other words, a camera looking along the given <paramref name="viewDirection"/>.
    /// <br/>
    /// The resulting orientation has the camera's Z direction pointing backwards, that is
    /// Z is the opposite of the given view direction.
    /// <br/>
    /// The roll angle is specified with the opposite of the view direction, meaning
    /// GPS style.
    /// </summary>
    public static IOrientation CreateFromCamera(IDirection viewDirection, IDirection frontViewDirection)
    {
        if (viewDirection.IsAlmostSameOrOpposite(frontViewDirection))
        {
            // This method must be used when these are not orthogonal, otherwise the call will fail in
            // the orthogonalization that happens afterwards;
            // still it is allowed to be only approximately orthogonal, also it's farthest from
            // passing as ortho if the two directions are same or opposite.
            return CreateFromCamera(viewDirection, 0);
        }

        IDirection upDirection;
        if (viewDirection.IsAlmostSame(Direction.Up))
        {
            upDirection = frontViewDirection;
        }
        else if (viewDirection.IsAlmostSame(Direction.Down))
        {
            upDirection = frontViewDirection.Opposite();
        }
        else
        {
            // This fallback is kinda bad, because it rolls the camera view to a completely
            // new direction; there should rather be an overload for roll angle camera creation,
            // and this overload should have gotten an additional fallback parameter.
            upDirection = Direction.Up;
        }

        return OrientationFactory.CreateWithZY(viewDirection.Opposite(), upDirection);
    }

    /// <summary>
    /// Returns a new orientation, that is rotated from the given one by the
    /// angle between the given directions.
    /// <br/>
    /// The rotation axis is calculated by <see cref="IDirection.Orthogonal(IDirection)"/>
    /// of the given <paramref name="initialDirection"/> and <paramref name="targetDirection"/>.
    /// If the resulting rotation axis is eg. East, calling this method
    /// with original Z direction North and target direction Up will return
    /// an orientation with Z positive East.
    /// <br/>
    /// The given orientation is not changed. The given directions will
    /// not be changed.
    /// </summary>
    public static IOrientation Rotate(this IOrientation orientation,
        IDirection initialDirection, IDirection targetDirection)
    {
        IDirection rotationAxis = initialDirection.Orthogonal(targetDirection);
        return orientation.Rotate(rotationAxis,
            initialDirection.OrientedAngle(targetDirection, rotationAxis));
    }

    /// <summary>
    /// Returns a new orientation that is the rotated from the given one by the
    /// angle between the given directions.
    /// <br/>
    /// The rotation axis is calculated by <see cref="IDirection.Orthogonal(IDirection)"/>
    /// of the given <paramref name="initialDirection"/> and <paramref name="targetDirection"/>.
    /// If the resulting rotation axis is eg. East, calling this method
    /// with original Z direction North and target direction Up will return
    /// an orientation with Z positive East.
    /// <br/>
    /// The given orientation is not changed. The given directions will not be changed.
    /// The fallback method and its result will not be changed.
    /// </summary>
    public static IOrientation Rotate(this IOrientation orientation,
        IDirection initialDirection, IDirection targetDirection,
        Func<IDirection> getFallbackRotationAxis)
    {
        IDirection rotationAxis = initialDirection.IsAlmostSameOrOpposite(
            targetDirection, RectilinearDirection.DegreesTolerance)
            ? getFallbackRotationAxis()
            : initialDirection.Orthogonal(targetDirection);

        return orientation.Rotate(rotationAxis,
            initialDirection.OrientedAngle(targetDirection, rotationAxis));
    }

    /// <summary>
    /// Returns a plane with this orientation, that contains the given point.
    /// The orientation frame's X and Y directions will belong to this plane,
    /// and Z will be its normal.
    /// </summary>
    public static IOrientedPlane AsPlaneAt(this IOrientation orientation, IPosition anchor)
    {
        return new OrientedPlane(anchor, orientation);
    }

    /// <summary>
    /// Uses <see cref="IDirection.IsAlmostSame(IDirection, double)"/> on the components of the orientations,
    /// to be used for the tolerant comparison.
    /// </summary>
    public static bool IsAlmostSame(this IOrientation orientation, IOrientation other,
        double tolerance = RectilinearDirection.DegreesTolerance)
    {
        return orientation.X.IsAlmostSame(other.X, tolerance)
            && orientation.Y.IsAlmostSame(other.Y, tolerance)
            && orientation.Z.IsAlmostSame(other.Z, tolerance);
    }

    /// <summary>
    /// Uses <see cref="IDirection.IsAlmostOpposite(IDirection, double)"/> on the components of the orientations,
    /// to be used for the tolerant comparison.
    /// </summary>
    public static bool IsAlmostOpposite(this IOrientation orientation, IOrientation other,
        double tolerance = RectilinearDirection.DegreesTolerance)
    {
        return orientation.X.IsAlmostOpposite(other.X, tolerance)
            && orientation.Y.IsAlmostOpposite(other.Y, tolerance)
            && orientation.Z.IsAlmostOpposite(other.Z, tolerance);
    }

    /// <summary>
    /// Uses <see cref="IDirection.IsAlmostSameOrOpposite(IDirection, double)"/> on the components of the orientations,
    /// to be used for the tolerant comparison.
    /// </summary>
    public static bool IsSimilar(this IOrientation orientation, IOrientation other,
        double tolerance = RectilinearDirection.DegreesTolerance)
    {
        return orientation.X.IsAlmostSameOrOpposite(other.X, tolerance)
            && orientation.Y.IsAlmostSameOrOpposite(other.Y, tolerance)
            && orientation.Z.IsAlmostSameOrOpposite(other.Z, tolerance);
    }

    /// <summary>
    /// Returns the current Z direction opposite with its roll angle, to be
    /// used as view direction and roll angle of a camera.
    /// </summary>
    public static IDirection ToCameraDirectionAndAngle(this IOrientation orientation, out double rollAngle)
    {
        var viewDirection = orientation.Z.Opposite();

        // Up is the default camera direction.
        IDirection frontViewDirection;
        if (viewDirection.IsAlmostSameOrOpposite(Direction.Up, 0.000001))
        {
            frontViewDirection = Direction.North;
        }
        else
        {
            frontViewDirection = Direction.Up;
        }

        rollAngle = frontViewDirection.OrientedAngle(orientation.Y, viewDirection);

        return viewDirection;
    }

    internal static Matrix3D ToWorldToLocalMatrix3D(this IOrientation orientation)
    {
        var xVector = orientation.X.ToVector();
        var yVector = orientation.Y.ToVector();
        var zVector = orientation.Z.ToVector();
        xVector.Normalize();
        yVector.Normalize();
        zVector.Normalize();
        return new Matrix3D(
            xVector.X, yVector.X, zVector.X, 0
            , xVector.Y, yVector.Y, zVector.Y, 0
            , xVector.Z, yVector.Z, zVector.Z, 0
            , 0, 0, 0, 1);
    }

    internal static Matrix3D ToLocalToWorldMatrix3D(this IOrientation orientation)
    {
        var xVector = orientation.X.ToVector();
        var yVector = orientation.Y.ToVector();
        var zVector = orientation.Z.ToVector();
        xVector.Normalize();
        yVector.Normalize();
        zVector.Normalize();
        return new Matrix3D(
            xVector.X, xVector.Y, xVector.Z, 0
            , yVector.X, yVector.Y, yVector.Z, 0
            , zVector.X, zVector.Y, zVector.Z, 0
            , 0, 0, 0, 1);
    }

    /// <summary>
    /// Calculates a new orientation from this one, by using the given <paramref name="axis"/>
    /// as axis for rotating this orientation's Y and Z direction about it, using
    /// the standard right-hand-rule of mathematics for spanning orthogonal dimensions.
    /// <br/>
    /// This orientation must be valid (and normalized, if theoretically valid), otherwise
    /// it might fail.
    /// <br/>
    /// See also <see cref="IDirection.RotateAbout(IDirection, double)"/>.
    /// </summary>
    /// <param name="ori">The orientation to rotate by the given axis and angle.</param>
    /// <param name="axis">
    /// The axis direction to be used as a rotation center; if this is zero, it's undefined,
    /// so it must not be zero.
    /// </param>
    /// <param name="degrees">The rotation amount in degrees.</param>
    public static IOrientation Rotate(this IOrientation ori, IDirection axis, double degrees)
    {
        if(axis == null)
        {
            throw new ArgumentNullException(nameof(axis));
        }
        var ori2mat = new RotateTransform3D(new AxisAngleRotation3D(axis.ToVector(), degrees));
        var rotatedY = ori2mat.Transform(ori.Y.ToVector()).ToIDirection();
        var rotatedZ = ori2mat.Transform(ori.Z.ToVector()).ToIDirection();
        return OrientationFactory.CreateWithYZ(rotatedY, rotatedZ);
    }

    /// <summary>
    /// Provides a matrix-based transformation using the "spatial product" method.
    /// </summary>
    /// <returns>
    /// Returns a new instance, to be used in this orientation.
    /// </returns>
    /// <remarks>
    /// Maybe use <see cref="IDirection.ToLocal(IOrientation)"/> and <see cref="IDirection.ToWorld(IOrientation)"/>
    /// for simpler diretion transformation.
    /// <br/>
    /// It does not need to (and shall not) be transformed again from world to local space; in other words,
    /// this transform method always assumes that the position was given in world space, and returns it
    /// in this orientation's local space.
    /// </remarks>
    public static IPosition Transform(this IOrientation ori, IPosition pos)
    {
        var xyzOri2xyzWorldMatrix = ToWorldToLocalMatrix3D(ori);
        var newPoint = xyzOri2xyzWorldMatrix.Transform(pos.ToPoint());
        return newPoint.ToIPosition();
    }
}
