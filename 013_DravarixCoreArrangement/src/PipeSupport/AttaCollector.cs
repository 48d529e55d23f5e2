/*
 * Gathers the pipe-support attachments that belong with a given one: its master first, then every
 * attachment under the master's owner that names that master. When
 * SearchForSiblingsInCaseOfMigration is set, it also walks neighbouring attachments at exactly the
 * same position and adds those with nearly the same orientation that are their own masters.
 * GetRelatedAttas returns this sequence without the starting attachment.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Linq;


namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class AttaCollector
    {
        /// <summary>
        /// Static, so setting it changes the result for every later caller in the process.
        /// </summary>
        public static bool SearchForSiblingsInCaseOfMigration { get; set; }

        public static IEnumerable<IAddinAttaElement> GetRelatedAttas(IAddinAttaElement atta)
        {
            return GetOrderedAttas(atta).Where(a => !atta.Equals(a));
        }

        public static ICollection<IAddinAttaElement> GetOrderedAttas(IAddinAttaElement atta)
        {
            IList<IAddinAttaElement> orderedAttas = new List<IAddinAttaElement>();
            var masterAtta = atta.MasterAtta;
            orderedAttas.Add(masterAtta);

            foreach (var member in masterAtta.GetAvevaOwnerOrNull().GetAllMembersOfType<IAttaLike>())
                if (!member.Equals(masterAtta) && member.IsBasedOnAddinCatalog() && masterAtta.Equals(member.MasterAtta))
                    orderedAttas.Add(member);
            
            if (SearchForSiblingsInCaseOfMigration)
            {
                // Each walk stops at the first neighbour with a different position; earlier
                // neighbours are inserted at the front, so the list keeps sequence order.
                for (var prev = (atta as IAttaLike)?.PreviousOrNull as IAttaLike; prev != null && prev.Position.Equals(atta.Position); prev = prev.PreviousOrNull as IAttaLike)
                    if (prev.IsBasedOnAddinCatalog() && prev.Orientation.IsAlmostSame(atta.Orientation, 0.5)
                        && prev.MasterAtta.Equals(prev))
                        orderedAttas.Insert(0, prev);

                for (var next = (atta as IAttaLike)?.NextOrNull as IAttaLike; next != null && next.Position.Equals(atta.Position); next = next.NextOrNull as IAttaLike)
                    if (next.IsBasedOnAddinCatalog() && next.Orientation.IsAlmostSame(atta.Orientation, 0.5)
                        && next.MasterAtta.Equals(next))
                        orderedAttas.Add(next);
            }

            return orderedAttas;
        }
    }
}
