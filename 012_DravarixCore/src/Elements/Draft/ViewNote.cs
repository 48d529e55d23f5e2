using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Utilities.Text;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    /// The <see cref="IViewNote"/> implementation.
    /// </summary>
    internal class ViewNote : NoteLike, IViewNote
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewNote"/> class.
        /// </summary>
        /// <param name="element">the element.</param>
        internal ViewNote(DbElement element)
                : base(element, DbElementTypeInstance.VNOTE)
        {
        }

        #region IViewNote implementation

        /// <summary>
        /// Gets the draft view layer which owns the current view note, a special label or a general label.
        /// </summary>
        public new IViewLayer Owner
        {
            get
            {
                return (IViewLayer)base.Owner;
            }
        }

        /// <summary>
        /// Gets or sets the DRAFT font to use in the current note or label. If not specified,
        /// it uses the one of the draft layer.
        /// Please see <see cref="DraftFont"/> for more informations.
        /// </summary>
        public DraftFont Font
        {
            get
            {
                return new DraftFont(DbElement.GetInteger(DbAttributeInstance.FONT));
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.FONT, value.Index);
            }
        }

        #endregion
    }
}
