/*
 * A SUPPORT element that builds its children. An ancillary is attached through a pipe support
 * component at the requested position. A component whose head lies within 1 unit is reused;
 * otherwise a new one is created and aligned with the tubing.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using System.Linq;

namespace Dravarix.Core.Elements.Design.Supports
{
    internal class Suppo : Element, ISuppo
    {
        internal Suppo(DbElement element) : base(element, DbElementTypeInstance.SUPPORT) { }

        public IAncillary CreateAncillary(ITubing tubing, IPosition position, IDirection preferredZDirection = null)
        {
            // The first matching member in order wins. With heads 0.4 and 2 units away, the one at
            // 0.4 is reused.
            var supComp = Members.OfType<IPipeSupportComponent>().FirstOrDefault(m => m.Head.Position.Distance(position) < 1) ?? CreateSupComp(tubing, position);

            return supComp.CreateAncillary(tubing, preferredZDirection);
        }

        private IPipeSupportComponent CreateSupComp(ITubing tubing, IPosition position)
        {
            var supComp = CreateAsLastMember<IPipeSupportComponent>(DbElementTypeInstance.SUPCOMP);
            // Head and tail share one point and face opposite ways along the tubing. Both take
            // their nominal diameter from the tubing's arrive point.
            supComp.Head.Position = supComp.Tail.Position = position;
            supComp.Head.Direction = tubing.Direction;
            supComp.Tail.Direction = tubing.Direction.Opposite();

            supComp.Head.ConnectionType = supComp.Tail.ConnectionType = "ATT";

            supComp.Head.NominalDiameter = supComp.Tail.NominalDiameter = tubing.ArrivePoint.NominalDiameter;

            // Only a named support names the new component: its own name plus /B and the first
            // free number, starting from 1.
            if (IsNamed)
                supComp.Name = Namer.GetFirstFreeName($"{Name}/B[NUMBER]", 1);

            return supComp;
        }

        public IHanger CreateHanger() => CreateAsLastMember<IHanger>(DbElementTypeInstance.HANGER);

        public IStructure CreateStructure(string purpose, string nameOrNull = null)
        {
            var structure = CreateAsLastMember<IStructure>(DbElementTypeInstance.STRUCTURE);
            // An empty purpose, or a name the namer rejects, leaves that property unset.
            if (!string.IsNullOrEmpty(purpose))
                structure.Purpose = purpose;
            if (Namer.IsValidUnusedName(nameOrNull))
                structure.Name = nameOrNull;
            return structure;
        }
    }
}
