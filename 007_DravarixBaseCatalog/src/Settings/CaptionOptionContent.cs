/*
 * Holds an option's caption text and an optional function producing its picture, which stays null
 * when none is given.
 */
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Settings
{
    public class CaptionOptionContent : IOptionContent
    {
        public CaptionOptionContent(string caption, Func<Bitmap> pictureFunc = null)
        {
            Caption = caption;
            GetPictureFuncOrNull = pictureFunc;
        }

        public string Caption { get; }
        public Func<Bitmap> GetPictureFuncOrNull { get; }
    }
}
