/*
 * Converts a drafting rectangle, placed by one of nine anchor points, into a center-based geometry
 * rectangle. It also wraps the rectangle element's width (XLEN), height (YLEN) and corner radius
 * (FRAD). The interface's anchor code is a cast view of the inherited shape anchor.
 */
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Aveva.Core.Database;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public static class RectangleExtensions
    {
        public static Dravarix.Base.Geometry.Rectangle ToRectangle(this IRectangle rect)
        {
            IXYPosition position = rect.Position;
            var width = rect.Width;
            var height = rect.Height;

            // First the position is shifted horizontally to the center. Left anchors move right by
            // half the width, right anchors move left, and center-column anchors stay put. For
            // example, with width 10, a TopLeft anchor at (0, 0) moves to (5, 0).
            switch (rect.OriginCode)
            {
                case RectangleShapeAnchor.CenterLeft:
                case RectangleShapeAnchor.BottomLeft:
                case RectangleShapeAnchor.TopLeft:
                    position = position.Offset(x: +0.5 * width, y: 0);
                    break;
                case RectangleShapeAnchor.CenterRight:
                case RectangleShapeAnchor.BottomRight:
                case RectangleShapeAnchor.TopRight:
                    position = position.Offset(x: -0.5 * width, y: 0);
                    break;                                                     
            }

            // Then the position is shifted vertically. Top anchors move down by half the height,
            // and bottom anchors move up. Continuing the example with height 4, (5, 0) becomes (5,
            // -2), the center of the rectangle.
            switch(rect.OriginCode)
            {
                case RectangleShapeAnchor.TopLeft:
                case RectangleShapeAnchor.TopCenter:
                case RectangleShapeAnchor.TopRight:
                    position = position.Offset(x: 0, y: -0.5 * height);
                    break;
                case RectangleShapeAnchor.BottomLeft:
                case RectangleShapeAnchor.BottomCenter:
                case RectangleShapeAnchor.BottomRight:
                    position = position.Offset(x: 0, y: +0.5 * height);
                    break;
            }

            return Dravarix.Base.Geometry.Rectangle.FromCenterAndSize(position, width, height);
        }
    }

    internal class Rectangle : SimpleShapeElement, IRectangle
    {
        internal Rectangle(DbElement element)
            : base(element, DbElementTypeInstance.RECTANGLE) { }

        /// <summary>
        /// This cast converts between RectangleShapeAnchor and the inherited ShapeAnchor purely by
        /// underlying value. Both enums must therefore number their anchors alike.
        /// </summary>
        RectangleShapeAnchor IRectangle.OriginCode 
        { 
            get => (RectangleShapeAnchor)OriginCode; 
            set => OriginCode = (ShapeAnchor)value; 
        }

        public double Width
        {
            get => DbElement.GetDouble(DbAttributeInstance.XLEN);
            set => DbElement.SetAttribute(DbAttributeInstance.XLEN, value);
        }

        public double Height
        {
            get => DbElement.GetDouble(DbAttributeInstance.YLEN);
            set => DbElement.SetAttribute(DbAttributeInstance.YLEN, value);
        }

        public double Radius
        {
            get => DbElement.GetDouble(DbAttributeInstance.FRAD);
            set => DbElement.SetAttribute(DbAttributeInstance.FRAD, value);
        }
    }
}
