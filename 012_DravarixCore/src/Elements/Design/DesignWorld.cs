/*
 * A design world that can create sites: CreateSite appends a new SITE element as the world's last
 * member and returns it typed as ISite.
 */
namespace Dravarix.Core.Elements.Design
{
    internal class DesignWorld : Helper.UnknownWorld, IDesignWorld
    {
        #region Constructors

        internal DesignWorld(Aveva.Core.Database.DbElement element) : base(element) { }

        #endregion // Constructors

        #region Public Methods

        public ISite CreateSite()
            => this.CreateAsLastMember<ISite>(Aveva.Core.Database.DbElementTypeInstance.SITE);
        #endregion // Public Methods
    }
}
