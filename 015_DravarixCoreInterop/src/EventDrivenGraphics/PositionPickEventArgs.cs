/*
 * Holds pick event arguments that PML fills in piece by piece. PML creates an instance with the
 * empty constructor and then calls setters that turn plain strings and numbers into an element, a
 * position and a pick line. Assign copies all four values from another instance. Every setter
 * except SetOriginalType runs its body inside the shared exception wrapper.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Picking;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Exceptions;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    /// PickEvent returned by an .NET pick framework
    ///
    /// The PmlNet methods simplify the setting of the
    /// values using composite types like <see cref="Position"/>
    /// </summary>
    public class PositionPickEventArgs : PickEventArgs, IPmlNetWrappable
    {
        [PmlNetCallable]
        public PositionPickEventArgs()
        {
            // nothing to do here
        }

        /// <summary>
        /// Plain settable string that the setters neither check nor convert.
        /// </summary>
        public string OriginalType { get; set; }

        #region PmlNetAdapter

        [PmlNetCallable]
        public void Assign(PositionPickEventArgs other)
        {
            // Overwrites every value set so far with the values from other, and throws
            // NullReferenceException if other is null.
            Item = other.Item;
            Position = other.Position;
            PickLine = other.PickLine;
            OriginalType = other.OriginalType;
        }

        [PmlNetCallable]
        public void SetItem(string itemName)
        {
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                // Replaces any earlier Item with the factory's result for the name.
                Item = ElementFactory.GetOrNull(itemName);
            });
        }

        [PmlNetCallable]
        public void SetPosition(double east, double north, double up)
        {
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                // Takes the coordinates in east, north, up order, so SetPosition(1, 2, 3) gives
                // east 1, north 2, up 3.
                Position = new Position(east, north, up);
            });
        }

        [PmlNetCallable]
        public void SetPointVector(double positionEast, double positionNorth, double positionUp,
            double directionEast, double directionNorth, double directionUp)
        {
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                // The first three numbers give the line's point and the last three its direction;
                // for example, (0,0,0, 0,0,1) gives a line through the origin pointing up.
                PickLine = new UnboundedLine(new Position(positionEast, positionNorth, positionUp), new Direction(directionEast, directionNorth, directionUp));
            });
        }

        [PmlNetCallable]
        public void SetOriginalType(string originalType)
        {
            // Assigned directly without the exception wrapper, and null is accepted as a value.
            OriginalType = originalType;
        }
        #endregion
    }
}
