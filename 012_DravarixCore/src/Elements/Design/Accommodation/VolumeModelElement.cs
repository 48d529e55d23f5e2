/*
 * Wraps a VOLMODEL database element as a volume model. Position and orientation handling come from
 * the OrientedElement base.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Accommodation
{
    internal class VolumeModelElement : OrientedElement, IVolumeModelElement
    {
        internal VolumeModelElement(DbElement element) : base(element, DbElementTypeInstance.VOLMODEL)
        {
        }
    }
}
