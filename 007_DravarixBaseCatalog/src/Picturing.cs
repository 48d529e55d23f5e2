/*
 * Supplies catalogue pictures as bitmaps or as functions that load them when called. Load asks the
 * platform resource manager for the named object. It falls back to the NoPic resource when there
 * is no manager or the object is not a Bitmap. The pair and quattro variants tile the loaded
 * picture.
 */
using System;
using System.Drawing;
using Dravarix.Base.Addin;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// Pictures of catalogue items by name, read from the platform's resources; a name it does not hold
    /// shows the no-picture image.
    /// </summary>
    public static class Picturing
    {
        public static Bitmap GetNoPic() => Dravarix.Base.Catalog.Properties.Resources.NoPic;

        public static Bitmap GetNoItem() => Load("NoItem");

        /// <summary>
        /// Each call of the returned function loads the picture again; nothing is cached here.
        /// </summary>
        public static Func<Bitmap> GenerateGetPic(string name) => () => Load(name);

        public static Func<Bitmap> GenerateGetPicPair(string name) => () => Repeat(Load(name), 2, 1);

        public static Func<Bitmap> GenerateGetPicQuattro(string name) => () => Repeat(Load(name), 2, 2);

        private static Bitmap Load(string name)
        {
            return AddinConfiguration.PlatformResourceManager?.GetObject(name) as Bitmap ?? GetNoPic();
        }

        /// <summary>
        /// Draws the picture columns × rows times on a new bitmap. For example, a 40×30 picture
        /// with 2 columns and 2 rows gives 80×60, with copies at (0,0), (40,0), (0,30) and (40,30).
        /// </summary>
        private static Bitmap Repeat(Bitmap picture, int columns, int rows)
        {
            var result = new Bitmap(picture.Width * columns, picture.Height * rows);
            using (var graphics = Graphics.FromImage(result))
            {
                for (var column = 0; column < columns; column++)
                    for (var row = 0; row < rows; row++)
                        graphics.DrawImage(picture, column * picture.Width, row * picture.Height, picture.Width, picture.Height);
            }
            return result;
        }
    }
}
