/*
 * Read-only view of a design data element: purpose, property type and property are fetched as
 * strings from PURP, PTYP and DDPR on every access.
 */
namespace Dravarix.Core.Elements.Design
{
    internal class DesignData : Element, IDesignData
    {
        #region Constructors

        public DesignData(Aveva.Core.Database.DbElement element) : base(element, Aveva.Core.Database.DbElementTypeInstance.DDATA) { }

        #endregion // Constructors

        #region Public Properties

        /// <summary>
        /// Casts the base owner to IDesignDataset, throwing InvalidCastException if the owner is
        /// another type.
        /// </summary>
        public new IDesignDataset Owner => (IDesignDataset)(Base.Addin.Elements.IAddinElement)base.Owner;

        public string Purpose => this.DbElement.GetString(Aveva.Core.Database.DbAttributeInstance.PURP);

        public string PropertyType => this.DbElement.GetString(Aveva.Core.Database.DbAttributeInstance.PTYP);

        public string Property => this.DbElement.GetString(Aveva.Core.Database.DbAttributeInstance.DDPR);

        #endregion // Public Properties
    }
}
