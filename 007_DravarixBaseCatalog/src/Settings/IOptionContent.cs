/*
 * The caption of an option and a picture function that may be null.
 */
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Settings
{
    public interface IOptionContent
    {
        string Caption { get; }

        Func<Bitmap> GetPictureFuncOrNull { get; }
    }
}
