using Dravarix.Base.Addin.Picking;
using System;

using Dravarix.Core.PmlNet;
using Dravarix.Base.Geometry;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Elements;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Design.Cabling;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    /// The same as picking any element.
    /// Added information fields for position on a cable tray tube
    /// (if an element is picked on a cablibng tray).
    /// </summary>
    public class AnyPickEventArgs : PickEventArgs, IPmlNetWrappable
    {
        /// <summary>Type name of an FTUB , i.e. path element of a cable tray</summary>
        public const string TubingType = "TUBING";

        /// <summary>Type name of any element</summary>
        public const string ElementType = "ELEMENT";

        /// <summary>
        /// Initializes a new instance of the <see cref="AnyPickEventArgs"/> class.
        /// </summary>
        [PmlNetCallable]
        public AnyPickEventArgs()
        {
        }

        /// <summary>Gets and sets the name of the path name of a casble tray path if that has been picked</summary>
        public string PLineName
        {
            get;
            set;
        }

        /// <summary>Gets and sets the point number of an FTUB, i.e. path element of a cable tray</summary>
        public int PointNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the type of the picked element
        /// </summary>
        public string Type
        {
            get;
            set;
        }

        /// <summary>Assigns the values of another pick event argument object</summary>
        /// <Param name="other">The other argument</Param>
        [PmlNetCallable]
        public void Assign(AnyPickEventArgs other)
        {
            Item = other.Item;
            Position = other.Position;
            PickLine = other.PickLine;
            PLineName = other.PLineName;
            PointNumber = other.PointNumber;
            Type = other.Type;
        }

        /// <summary>Sets the picked item from a DB element name</summary>
        /// <Param name="itemName">The DB element name</Param>
        [PmlNetCallable]
        public void SetItem(string itemName)
        {
            AvevaExceptionHandling.WrapPmlException(
                () =>
                {
                    Item = ElementFactory.GetOrNull(itemName);
                });
        }

        [PmlNetCallable]
        public void SetPickLine(double positionEast, double positionNorth, double positionUp,
            double directionEast, double directionNorth, double directionUp)
        {
            AvevaExceptionHandling.WrapPmlException(
                () =>
                {
                    PickLine = new UnboundedLine(
                        new Position(positionEast, positionNorth, positionUp),
                        new Direction(directionEast, directionNorth, directionUp));
                });
        }

        /// <summary>Sets the PLINE name of a cable tray</summary>
        /// <Param name="pline">The name of the PLINE</Param>
        [PmlNetCallable]
        public void SetPLineName(string pline)
        {
            PLineName = pline;
        }

        /// <summary>Sets the point number of a cable tray item</summary>
        /// <Param name="ppoint">The point number</Param>
        [PmlNetCallable]
        public void SetPointNumber(double ppoint)
        {
            PointNumber = (int)ppoint;
        }

        /// <summary>Sets the type of the picked element</summary>
        /// <Param name="type">The dbname of the element</Param>
        [PmlNetCallable]
        public void SetType(string type)
        {
            Type = type;
        }
    }

    public static class AnyPickEventArgsExtensions
    {
        /// <summary>
        /// Tries to Get the <see cref="ICablingPositioningElement"/>, if an element on a cable way was picked.
        /// </summary>
        /// <param name="eventArgs">Event with picking information</param>
        /// <param name="cwayElement">The cable way element or null.</param>
        /// <returns>Returns true if an element of a cable way was picked, otherwise false</returns>
        public static bool TryGetPickedCablewayElement(this PickEventArgs eventArgs, out ICablingPositioningElement cwayElement)
        {
            cwayElement = (eventArgs.Item as IElement)?.GetOwnerWithType<ICablingPositioningElement>(includingSelf: true);
            return cwayElement != null;
        }
    }
}
