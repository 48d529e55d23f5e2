using System;
using System.Drawing;
using System.IO;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// makes the pictures of catalogue items by name: "name.png" in <see cref="PictureDirectory"/>;
    /// a missing file gives no picture (null), which the callers replace by their "no picture" image
    /// </summary>
    public static class Picturing
    {
        private const int Size = 64;

        /// <summary>
        /// the folder of the pictures, by default "Pictures" beside this assembly
        /// </summary>
        public static string PictureDirectory { get; set; } =
            Path.Combine(Path.GetDirectoryName(typeof(Picturing).Assembly.Location) ?? "", "Pictures");

        public static Func<Bitmap> GetNoPic { get; } = () => new Bitmap(Size, Size);

        public static Bitmap GetNoItem() => new Bitmap(Size, Size);

        public static Func<Bitmap> GenerateGetPic(string name) => () => Load(name);

        /// <summary>
        /// the picture twice, side by side
        /// </summary>
        public static Func<Bitmap> GenerateGetPicPair(string name) => () => Repeat(Load(name), 2, 1);

        /// <summary>
        /// the picture four times, two by two
        /// </summary>
        public static Func<Bitmap> GenerateGetPicQuattro(string name) => () => Repeat(Load(name), 2, 2);

        private static Bitmap Load(string name)
        {
            var path = Path.Combine(PictureDirectory, name + ".png");
            return File.Exists(path) ? new Bitmap(path) : null;
        }

        private static Bitmap Repeat(Bitmap picture, int columns, int rows)
        {
            if (picture == null)
            {
                return null;
            }

            using (picture)
            {
                var result = new Bitmap(picture.Width * columns, picture.Height * rows);
                using (var graphics = Graphics.FromImage(result))
                {
                    for (var column = 0; column < columns; column++)
                    {
                        for (var row = 0; row < rows; row++)
                        {
                            graphics.DrawImage(picture, column * picture.Width, row * picture.Height, picture.Width, picture.Height);
                        }
                    }
                }
                return result;
            }
        }
    }
}
