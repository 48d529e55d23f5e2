/*
 * Wraps a multiple-database (MDB) element and exposes its current and deferred database lists.
 */
using System.Collections.Generic;
using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class MdbElement : Element, IMdbElement
    {
        [UsedImplicitly]
        internal MdbElement(DbElement element) : base(element, DbElementTypeInstance.MDB)
        {
        }

        /// <summary>
        /// Each access reads a fresh array from DBLSFU; nothing is cached between calls.
        /// </summary>
        public ICollection<IDatabaseElement> Databases => DbElement.GetElementArray<IDatabaseElement>(DbAttributeInstance.DBLSFU);
        public ICollection<IDatabaseElement> DeferredDatabases => DbElement.GetElementArray<IDatabaseElement>(DbAttributeInstance.DEFERD);
    }
}
