/*
 * Wraps the status element, which carries the project description and project name.
 */
using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class StatusElement : Element, IStatusElement
    {
        [UsedImplicitly]
        internal StatusElement(DbElement element) : base(element, DbElementTypeInstance.STATUS) { }
        /// <summary>
        /// Read from PRJD, not from DESC as in other elements.
        /// </summary>
        public string Description => DbElement.GetString(DbAttributeInstance.PRJD);
        public string ProjectName => DbElement.GetString(DbAttributeInstance.INFA);
    }
}
