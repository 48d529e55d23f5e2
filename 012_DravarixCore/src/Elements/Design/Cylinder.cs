/*
 * Exposes a cylinder primitive's diameter and height as properties that read and write the DIAM
 * and HEIG attributes; position and orientation come from the oriented base class.
 */
namespace Dravarix.Core.Elements.Design
{
    internal class Cylinder : Helper.OrientedElement, ICylinder
    {
        #region Constructors

        public Cylinder(Aveva.Core.Database.DbElement dbElement) : base(dbElement, Aveva.Core.Database.DbElementTypeInstance.CYLINDER) { }

        #endregion // Constructors

        #region Public Properties

        /// <summary>
        /// There is no validation or caching: each get and set goes straight to the database
        /// element.
        /// </summary>
        public double Diameter
        {
            get => this.DbElement.GetDouble(Aveva.Core.Database.DbAttributeInstance.DIAM);
            set => this.DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.DIAM, value);
        }

        public double Height
        {
            get => this.DbElement.GetDouble(Aveva.Core.Database.DbAttributeInstance.HEIG);
            set => this.DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.HEIG, value);
        }

        #endregion // Public Properties
    }
}
