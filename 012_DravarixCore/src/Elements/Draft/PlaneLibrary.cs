/*
 * Holds section planes and creates the three plane kinds as new last members, then fills in their
 * defining geometry. Each Add method checks its arguments before creating anything, so a rejected
 * call leaves the library unchanged. Once created, the new plane is configured through its own
 * interface. For the stepped plane, one position child is added per given point, in the order
 * given.
 */
using System;
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    internal class PlaneLibrary : Element, IPlaneLibrary
    {
        internal PlaneLibrary(DbElement element) 
            : base(element, DbElementTypeInstance.PLLB) { }

        public string Function
        {
            get => DbElement.GetString(DbAttributeInstance.FUNC);
            set => DbElement.SetAttribute(DbAttributeInstance.FUNC, value);
        }

        public ISectionPlane AddFlatPlane(IPosition anchorPosition, IDirection normalDirection)
        {
            if (anchorPosition == null)
            {
                throw new ArgumentNullException(nameof(anchorPosition));
            }
            if (normalDirection == null)
            {
                throw new ArgumentNullException(nameof(normalDirection));
            }
            
            // Geometry is set only after the plane exists, because the setters write attributes on
            // the new element. If one of them throws, the plane stays a member with only part of
            // its geometry set.
            var plane = CreateAsLastMember<IFlatPlane>(DbElementTypeInstance.FPLANE, null);
            plane.AnchorPosition = anchorPosition;
            plane.NormalDirection = normalDirection;

            return plane;
        }

        public ISectionPlane AddPerpendicularPlane(IPosition anchorPosition)
        {
            if (anchorPosition == null)
            {
                throw new ArgumentNullException(nameof(anchorPosition));
            }

            var plane = CreateAsLastMember<IPerpendicularPlane>(DbElementTypeInstance.PPLANE, null);
            plane.AnchorPosition = anchorPosition;

            return plane;
        }

        public ISectionPlane AddSteppedPlane(IDirection extrusionDirection, params IPosition[] orderedPositions)
        {
            if (extrusionDirection == null)
            {
                throw new ArgumentNullException(nameof(extrusionDirection));
            }
            // Fewer than two positions, including an empty or null array, throws
            // InvalidOperationException.
            if (orderedPositions == null || orderedPositions.Length < 2)
            {
                throw new InvalidOperationException("There are least two positions required for proper stepped plane");
            }
            
            var plane = CreateAsLastMember<ISteppedPlane>(DbElementTypeInstance.SPLANE, null);
            plane.ExtrusionDirection = extrusionDirection;

            // Array order becomes member order. Individual entries are not checked for null here.
            foreach (IPosition position in orderedPositions)
            {
                plane.AddPositionAtEnd(position);
            }

            return plane;
        }
    }
}
