/*
 * Option content that lists several base data settings under an optional caption.
 */
using System;
using System.Drawing;
using System.Linq;

namespace Dravarix.Base.Catalog.Settings
{
    public class ElementsOptionContent : IOptionContent
    {
        public ElementsOptionContent(string caption, params IBaseDataSetting[] elements)
        {
            Caption = caption;
            Elements = elements.AsEnumerable();
        }
        
        public ElementsOptionContent(params IBaseDataSetting[] elements)
            : this(null, elements)
        {
        }

        public string Caption { get; }
        public System.Collections.Generic.IEnumerable<IBaseDataSetting> Elements { get; }
        /// <summary>
        /// The picture comes from the first element and is null when there are no elements, so
        /// callers must handle a missing picture.
        /// </summary>
        public Func<Bitmap> GetPictureFuncOrNull => Elements.FirstOrDefault()?.PictureFunc;
    }
}
