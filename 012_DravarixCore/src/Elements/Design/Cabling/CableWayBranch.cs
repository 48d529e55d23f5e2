/*
 * Wraps a CWBRAN database element as a cable way branch. It reads the branch's volume height and
 * width attributes and creates connectivity sequences as its members. Attachment code reuses the
 * first existing sequence and calls CreateConnectivitySequence only when there is none.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Cabling
{
    internal class CableWayBranch : Element, ICableWayBranch, IAvevaRoutingDeputy
    {
        internal CableWayBranch(DbElement element) : base(element, DbElementTypeInstance.CWBRAN)
        {
        }

        public double VolumeHeight => DbElement.GetDouble(DbAttributeInstance.VHEIG);

        public double VolumeWidth => DbElement.GetDouble(DbAttributeInstance.VWIDT);

        /// <summary>
        /// Appends a new CONSEQ element after any existing members. It does not check whether a
        /// sequence already exists, so callers look for one first.
        /// </summary>
        public IConnectivitySequence CreateConnectivitySequence()
        {
            return CreateAsLastMember<IConnectivitySequence>(DbElementTypeInstance.CONSEQ);
        }
    }
}
