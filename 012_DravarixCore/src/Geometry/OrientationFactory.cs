using System;
using Dravarix.Core.Utils;
using static Dravarix.Core.Geometry.Direction;
using static Dravarix.Core.Geometry.DirectionExtensions;

namespace Dravarix.Core.Geometry;

public static class OrientationFactory
{
    /// <summary>
    /// Computes the direct <see cref="Y"/> axis, so the combination results in a right handed coordinate system.
    /// </summary>
    public static IOrientation CreateWithXY(IDirection x, IDirection y)
    {
        // Z is taken from x cross y, then y is rebuilt from z cross x, so x is kept exactly and y
        // is only a hint; parallel inputs throw.
        var z = x.Orthogonal(y);
        var y0 = z.Orthogonal(x);
        return new Orientation(x, y0, z);
    }
    /// <summary>
    /// Computes the direct <see cref="X"/> axis, so the combination results in a right handed coordinate system.
    /// </summary>
    public static IOrientation CreateWithYZ(IDirection y, IDirection z)
    {
        // y is kept, z is re-derived as x0 cross y; the z argument only selects the side.
        var x0 = y.Orthogonal(z);
        var z0 = x0.Orthogonal(y);
        return new Orientation(x0, y, z0);
    }
    /// <summary>
    /// Computes the direct <see cref="Y"/> axis, so the combination results in a right handed coordinate system.
    /// </summary>
    public static IOrientation CreateWithZX(IDirection z, IDirection x)
    {
        var y = z.Orthogonal(x);
        // z is kept; x is the given hint corrected to be perpendicular to z.
        return new Orientation(y.Orthogonal(z), y, z);
    }
    /// <summary>
    /// Computes the direct <see cref="Y"/> axis, so the combination results in a right handed coordinate system.
    /// </summary>
    public static IOrientation CreateWithXZ(IDirection x, IDirection z)
    {
        // y is z cross x, then z is re-derived, so x is kept and z is corrected.
        var y = z.Orthogonal(x);
        var z0 = x.Orthogonal(y);
        return new Orientation(x, y, z0);
    }
    /// <summary>
    /// Computes the direct <see cref="X"/> axis, so the combination results in a right handed coordinate system.
    /// </summary>
    public static IOrientation CreateWithZY(IDirection z, IDirection y)
    {
        // z is kept exactly and y is corrected to be perpendicular to it, which ProjectedOn relies
        // on to get the in-plane component.
        var x = y.Orthogonal(z);
        var y0 = z.Orthogonal(x);
        return new Orientation(x, y0, z);
    }
    /// <summary>
    /// Computes the direct <see cref="Z"/> axis, so the combination results in a right handed coordinate system.
    /// </summary>
    public static IOrientation CreateWithYX(IDirection y, IDirection x)
    {
        // y is kept; its Z is computed as x cross y.
        var z = x.Orthogonal(y);
        return new Orientation(y.Orthogonal(z), y, z);
    }

    /// <summary>
    /// <para>Returns an orientation that usful to create a screen shot with based on the viewDirection and the roll 
    /// angle. This orientation will ensure that the Y-direction of the camera is looking up, based on 
    /// the roll angle.</para>
    /// </summary>
    /// <param name="viewDirection">Direction of view, as an <see cref="IDirection"/></param>
    /// <param name="rollAngle">Rotation about the view direction in the range of 
    ///                         <c>0 &lt;= rotationAngle &lt;= 360</c> </param>
    public static IOrientation CreateFromCamera(IDirection viewDirection, double rollAngle)
    {
        IDirection fallback;
        // Up cannot serve as an up hint for a vertical view, so North is used within a millionth
        // of a degree of Up or Down.
        if (viewDirection.IsAlmostSameOrOpposite(Up, 1e-06))
            fallback = North; // Default up-direction in case the view direction is Up or Down 
        else fallback = Up;
        // Roll is applied to the up hint about the view axis before building the frame.
        fallback = fallback.RotateAbout(viewDirection, rollAngle);
        // The camera Z points back towards the eye, so the view direction is negated.
        return CreateWithZY(viewDirection.Opposite(), fallback);
    }

    /// <summary>
    /// Returns an orientation useful for the given view direction and front view direction. This method makes sure
    /// that the x-axis of the orientation is horizontal and pointing right. The Y is aligned to the view direction.
    /// For a <see cref="viewDirection"/> of <c>south</c> and a
    /// <see cref="frontViewDirection"/> <c>east</c>, this results in:
    /// <code>
    /// +----------------------+
    /// |Orientation x,y,z     |
    /// |x=-east   y=north z=up|
    /// +----------------------+
    /// </code>
    /// </summary>
    public static IOrientation CreateFromCamera(IDirection viewDirection, IDirection frontViewDirection)
    {
        // A front view along the view line cannot be a hint, so the roll-based overload with no
        // roll is used.
        if (viewDirection.IsAlmostSameOrOpposite(frontViewDirection))
            return CreateFromCamera(viewDirection, 0);
        IDirection fallbackUp;
        if (viewDirection.IsAlmostSame(Up))
        {
            // Up if looking from above, e.g. when the typical 3D-view orientation is used.
            // This usually rotates the model to be aligned with north. 
            fallbackUp = frontViewDirection;
        }
        else if (viewDirection.IsAlmostSame(Down))
        {
            // This works exactly as CreateFromCamera(viewDirection, 0), meaning the X-direction is always east, no
            // matter the front view direction.
            fallbackUp = North;
        }
        else
        {
            // Up if looking from the side, e.g. front, left, right, back.
            // This usually doesn't rotate the X:Y or front:top plane.
            fallbackUp = Up;
        }
        return CreateWithZY(viewDirection.Opposite(), fallbackUp);
    }

    public static IOrientation DefaultOrientation { get; } = CreateWithXY(East, North);

    /// <summary>
    /// Tries to rotate this orientation so it will point towards the <paramref name="targetDirection"/> instead. The
    /// new orientation will be aligned in a way so the coordinate system stays as right handed as possible, but will
    /// not flip the axii.
    /// </summary>
    public static IOrientation Rotate(this IOrientation orientation, IDirection initialDirection, IDirection targetDirection)
    {
        var rotationAxis = initialDirection.Orthogonal(targetDirection);
        // The axis is perpendicular to both directions, so the oriented angle lies in the plane
        // they span; same or opposite directions throw in Orthogonal.
        return orientation.Rotate(rotationAxis, initialDirection.OrientedAngle(targetDirection, rotationAxis));
    }
    
    /// <summary>
    /// Tries to rotate this orientation so it will point towards the <paramref name="targetDirection"/> instead. The
    /// new orientation will be aligned in a way so the coordinate system stays as right handed as possible, but will
    /// not flip the axii.
    /// </summary>
    /// <param name="getFallbackRotationAxis">The axis to rotate about, in case the two directions are same or opposed</param>
    public static IOrientation Rotate(this IOrientation orientation, 
                                      IDirection initialDirection, 
                                      IDirection targetDirection,
                                      Func<IDirection> getFallbackRotationAxis)
    {
        // The same 0.5 degree tolerance decides when the fallback axis replaces the cross product,
        // which avoids a near-zero axis.
        var rotationAxis = initialDirection.IsAlmostSameOrOpposite(targetDirection) 
            ? getFallbackRotationAxis()
            : initialDirection.Orthogonal(targetDirection);
        return orientation.Rotate(rotationAxis, initialDirection.OrientedAngle(targetDirection, rotationAxis));
    }
}
