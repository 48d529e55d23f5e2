/*
 * Exposes a label's display settings, stored as attributes of the wrapped database element, and
 * reads or writes them directly on every access with nothing cached. Line styles and colours are
 * stored as integer indexes. Getters wrap the stored integer in a LineStyle or IndexedColor, and
 * setters write back only that object's Index.
 */
using Aveva.Core.Database;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Helper
{
    internal abstract class AbstractLabel : Element, ILabelLike
    {
        protected AbstractLabel(DbElement dbElement, DbElementType type) :
            base(dbElement, type)
        {
        }

        /// <summary>
        /// The raw CPOF double array is passed through unchanged in both directions.
        /// </summary>
        public double[] LeaderLineOffsetToTextOrigin
        {
            get => DbElement.GetDoubleArray(DbAttributeInstance.CPOF);
            set => DbElement.SetAttribute(DbAttributeInstance.CPOF, value);
        }

        public LineStyle LeaderLineStyle
        {
            // Each read builds a new LineStyle from the stored index, and only assigning the
            // property writes LLSTYL back.
            get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.LLSTYL));
            set => DbElement.SetAttribute(DbAttributeInstance.LLSTYL, value.Index);
        }

        public LineStyle FrameLineStyle
        {
            get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.LFSTYL));
            set => DbElement.SetAttribute(DbAttributeInstance.LFSTYL, value.Index);
        }

        public IndexedColor DefaultTextColor
        {
            get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.TXCOLO));
            set => DbElement.SetAttribute(DbAttributeInstance.TXCOLO, value.Index);
        }
        public IndexedColor LeaderLineColor
        {
            get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.LLCOLO));
            set => DbElement.SetAttribute(DbAttributeInstance.LLCOLO, value.Index);
        }
        public IndexedColor FrameLineColor
        {
            get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.LFCOLO));
            set => DbElement.SetAttribute(DbAttributeInstance.LFCOLO, value.Index);
        }
    }
}
