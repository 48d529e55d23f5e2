/*
 * Wraps an overlay element owned by a sheet. It exposes a uniform scale stored as an XY pair, a 2D
 * position in OPOS, and a file path in OSFN.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    internal class Overlay : Element, IOverlay
    {
        internal Overlay(DbElement element)
            : base(element,DbElementTypeInstance.OLAYER) { }

        public new ISheet Owner => (ISheet)base.Owner;
        
        public double Scale
        {
            // Only the first XYSC entry is returned, so a stored pair of {2, 3} reads as 2.
            get => XYScale[0];
            // Writing stores the same value in both entries, so a scale of 2 becomes {2, 2}.
            set => XYScale = new[] { value, value };
        }

        private double[] XYScale
        {
            get => DbElement.GetDoubleArray(DbAttributeInstance.XYSC);
            set => DbElement.SetAttribute(DbAttributeInstance.XYSC, value);
        }
        
        public IXYPosition Position
        {
            get
            {
                double[] pos = DbElement.GetDoubleArray(DbAttributeInstance.OPOS);
                // OPOS entries 0 and 1 are taken as X and Y.
                return XYPositionExtensions.Create(pos[0], pos[1]);
            }
            set => DbElement.SetAttribute(DbAttributeInstance.OPOS, new[] { value.X, value.Y });
        }

        public string FilePath
        {
            get => DbElement.GetAsString(DbAttributeInstance.OSFN);
            set => DbElement.SetAttribute(DbAttributeInstance.OSFN, value);
        }
    }
}
