/*
 * Read-only view of a design dataset: its members typed as design data, plus its DESC and PURP
 * strings.
 */
namespace Dravarix.Core.Elements.Design
{
    using System.Collections.Generic;
    using System.Linq;

    internal class DesignDataset : Element, IDesignDataset
    {
        #region Constructors

        public DesignDataset(Aveva.Core.Database.DbElement element) : base(element, Aveva.Core.Database.DbElementTypeInstance.DDSE) { }

        #endregion // Constructors

        #region Public Properties

        /// <summary>
        /// Cast is lazy, so a member that is not IDesignData throws only when enumeration reaches
        /// it.
        /// </summary>
        public new IEnumerable<IDesignData> Members => base.Members.Cast<IDesignData>();

        public string Description => this.DbElement.GetString(Aveva.Core.Database.DbAttributeInstance.DESC);

        public string Purpose => this.DbElement.GetString(Aveva.Core.Database.DbAttributeInstance.PURP);

        #endregion // Public Properties
    }
}
