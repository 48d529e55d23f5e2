using Aveva.Core.Database;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    /// The <see cref="IViewSection"/> implementation.
    /// </summary>
    [PublicAPI]
    class ViewSection : Element, IViewSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewSection"/> class.
        /// </summary>
        /// <param name="element">the element.</param>
        internal ViewSection(DbElement element)
            : base(element, DbElementTypeInstance.VSECTION)
        {
        }

        #region IViewSection implementation

        /// <summary>
        /// Gets the view to which this view section belongs.
        /// </summary>
        public new IView Owner
        {
            get
            {
                return (IView)base.Owner;
            }
        }


        /// <summary>
        /// Gets or sets the section plane of the current IViewSection.
        /// </summary>
        public ISectionPlane Planes
        {
            get
            {
                return DbElement.GetElement<ISectionPlane>(DbAttributeInstance.PLRF);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.PLRF, value);
            }
        }
        #endregion
    }
}
