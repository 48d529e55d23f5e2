/*
 * Base for catalogue-defined elements laid along a route, each with numbered arrive and leave
 * points taken from its PPoints. ConnectToPrevious first finds the point to attach to. It then
 * picks which of its own points matches that point's connection type and bore, swapping the arrive
 * and leave numbers if needed. Next it rotates the element so the arrive direction opposes the
 * target direction, and finally moves the arrive point onto the target. Failures throw
 * InvalidOperationException naming both elements.
 */
using System;
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Caching;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Helper;

internal abstract class RoutedElement : CatalogueDefinedElement, IRoutedElement
{
    protected RoutedElement(DbElement element, DbElementType expectedType) :
        base(element, expectedType)
    {
    }

    public IRoutingOwner Owner => base.Owner as IRoutingOwner;

    public override IPPoints PPoints => new Dravarix.Core.Elements.PPoint.PPoints(DbElement);

    /// <summary>
    /// Without a catalogue spec, points 1 and 2 are used whatever ARRI and LEAV hold.
    /// </summary>
    public virtual IPPoint ArrivePoint => CatSpec != null ? PPoints[ArrivePointNumber] : PPoints[1];
    public virtual IPPoint LeavePoint => CatSpec != null ? PPoints[LeavePointNumber] : PPoints[2];

    protected virtual int ArrivePointNumber
    {
        get => DbElement.GetInteger(DbAttributeInstance.ARRI);
        set => DbElement.SetAttribute(DbAttributeInstance.ARRI, value);
    }

    protected virtual int LeavePointNumber
    {
        get => DbElement.GetInteger(DbAttributeInstance.LEAV);
        set => DbElement.SetAttribute(DbAttributeInstance.LEAV, value);
    }

    protected bool IsPositioned
    {
        get => DbElement.GetBool(DbAttributeInstance.POSI);
        set => DbElement.SetAttribute(DbAttributeInstance.POSI, value);
    }

    protected bool IsOriented
    {
        get => DbElement.GetBool(DbAttributeInstance.ORIL);
        set => DbElement.SetAttribute(DbAttributeInstance.ORIL, value);
    }

    public virtual void ConnectToPrevious()
    {
        var target = GetTargetConnectionPoint();

        // The swap has to come before the orientation step, because GetOrientationFor and the
        // final move both read ArrivePoint, which then resolves to the former leave point.
        if (GetConnectionSideTo(target) == Side.Leave)
            SetArriveAndLeavePointNumbers(LeavePointNumber, ArrivePointNumber);

        Orientation = GetOrientationFor(target.Direction.Opposite());
        ArrivePoint.Position = target.Position;
    }

    private IPPoint GetTargetConnectionPoint()
    {
        IRoutedElement? routedElement = PreviousOrNull as IRoutedElement;
        // Tubing-like predecessors are skipped. A null or non-routed predecessor ends the loop and
        // leads to the owner checks below.
        while (routedElement is ITubingLike)
        {
            routedElement = routedElement.PreviousOrNull as IRoutedElement;
        }

        if (routedElement != null)
        {
            return routedElement.LeavePoint;
        }
        if (Owner is IHanger hanger)
        {
            if (!hanger.Head.IsPositioned)
                throw ConnectionFailure(hanger, "Hanger head is not positioned correctly");
            return hanger.Head;
        }
        if (Owner is IBranch branch)
        {
            if (!branch.Head.IsPositioned)
                throw ConnectionFailure(branch, "Branch head is not positioned correctly");

            return branch.Head;
        }
        throw new NotSupportedException("Cannot connect to " + Owner);
    }

    private Side GetConnectionSideTo(IPPoint target)
    {
        // The arrive point is checked first, and the leave point only when the arrive connection
        // type differs. A leave match on both type and bore means the element must be turned
        // round. When both points match, Arrive is chosen.
        if (ArrivePoint.ConnectionType != target.ConnectionType)
        {
            if (LeavePoint.ConnectionType != target.ConnectionType)
                throw ConnectionFailure(target.Owner, "Incompatible connection types");
            if (LeavePoint.NominalDiameter != target.NominalDiameter)
                throw ConnectionFailure(target.Owner, "Incompatible bores");
            return Side.Leave;
        }

        if (ArrivePoint.NominalDiameter != target.NominalDiameter) 
            throw ConnectionFailure(target.Owner, "Incompatible bores");
        return Side.Arrive;
    }

    private InvalidOperationException ConnectionFailure(IElement target, string reason)
    {
        return new InvalidOperationException($"Cannot connect {this} to {target}: {reason}");
    }

    private IOrientation GetOrientationFor(IDirection targetDirection)
    {
        var oldDirection = ArrivePoint.Direction;

        /* In this case this function will not be able to compute the result. */
        if (oldDirection.IsAlmostSameOrOpposite(targetDirection, 0.5))
        {
            var dravarixDirectionUp = Dravarix.Base.Geometry.Direction.Up;

            /* newX must not be parallel to oldDirection, so if it happens we need to update it accordingly */
            IDirection newX;
            if (oldDirection.IsAlmostSameOrOpposite(dravarixDirectionUp, 0.5))
            {
                newX = Dravarix.Base.Geometry.Direction.North;
            }
            else
            {
                // The rotation axis is taken orthogonal to the old direction and Up, or is North
                // when the old direction is itself near vertical.
                newX = oldDirection.Orthogonal(dravarixDirectionUp);
            }

            var angle = oldDirection.OrientedAngle(targetDirection, newX);
            return Orientation.Rotate(newX, angle);
        }
        /* Common rotation computation */
        else
        {
            IDirection newY = oldDirection.Orthogonal(targetDirection);
            var angle = oldDirection.OrientedAngle(targetDirection, newY);
            // Rotates about newY by the oriented angle from the current arrive direction to the
            // target, so the arrive direction ends up along the opposite of the target point's
            // direction.
            return Orientation.Rotate(newY, angle);
        }
    }

    public void SetArriveAndLeavePointNumbers(int? arrivePointNumber = null, int? leavePointNumber = null)
    {
        // A null argument leaves that stored number unchanged, so either number can be set on its
        // own.
        if (arrivePointNumber != null)
            ArrivePointNumber = (int)arrivePointNumber;
        if (leavePointNumber != null)
            LeavePointNumber = (int)leavePointNumber;
    }

    public override void FinishCreation()
    {
        IsPositioned = true;
        IsOriented = true;
    }

    private enum Side
    {
        Arrive,
        Leave
    }
}
