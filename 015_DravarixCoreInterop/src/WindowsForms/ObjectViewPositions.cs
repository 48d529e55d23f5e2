using System;
using System.Linq;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Interop.WindowsForms
{
    /// <summary>
    /// To be used in the camera view management control.
    /// </summary>
    public static class ObjectViewPositions
    {
        /// <summary>
        /// Returns the current position of an element - usually it's center.
        /// </summary>
        public static Func<object, IPosition> ElementPosition { get; } = obj =>
        {
            if (obj is IAddinSectionElement section)
            {
                return section.AsBoundedCenterline().GetCenter();
            }
            if (obj is IOrientedElement posElem)
            {
                return posElem.Position;
            }
            if (obj is IElement element)
            {
                return element.GetAllMembersOfType<IOrientedElement>().FirstOrDefault()?.Position;
            }

            return null;
        };
    }
}
