/*
 * Drawing helpers for square profile pictures, sharing a size, a pen and brushes that are set once
 * from StructuralParameters. GetCenteredBitmapAndGraphics creates a bitmap with its origin at the
 * centre, so outlines centred on the origin land in the middle of the picture. The DrawPixel
 * overloads fill single pixels, either with a given brush or with a grey level taken from the
 * distance to a line.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Utils
{
    public static class GraphicsExtensions
    {
        public static int Size { get; set; }
        public static Pen Pen { get; set; }
        public static Brush BlackBrush { get; set; }
        public static Brush RedBrush { get; set; }

        static GraphicsExtensions()
        {
            Size = StructuralParameters.PIC_SIZE;
            Pen = new Pen(Color.Black, (float)StructuralParameters.LINE_WIDTH);
            BlackBrush = new SolidBrush(Color.Black);
            RedBrush = new SolidBrush(Color.Red);
        }

        public static void GetCenteredBitmapAndGraphics(out Bitmap bitmap, out Graphics graphics)
        {
            // New objects are returned on each call, so the caller owns the bitmap and the
            // graphics and must dispose of them.
            bitmap = new Bitmap(Size, Size, PixelFormat.Format32bppPArgb);
            graphics = Graphics.FromImage(bitmap);
            // With PIC_SIZE 512, the origin moves to (256, 256).
            graphics.TranslateTransform(Size / 2f, Size / 2f);
        }

        public static void DrawPixel(this Graphics graphics, IR2Position position, double distance)
        {
            // Pixels at LINE_WIDTH or farther from the line are left untouched.
            if (distance >= StructuralParameters.LINE_WIDTH)
            {
                return;
            }
            // For distances below LINE_WIDTH this equals the distance, so c runs from black at 0
            // toward white. For example, with width 6, a distance of 3 gives round(127.5) = 128.
            double col = StructuralParameters.LINE_WIDTH - Math.Max(StructuralParameters.LINE_WIDTH - distance,0);
            int c = (int)Math.Round(255 * col / StructuralParameters.LINE_WIDTH);
            using (Brush brush = new SolidBrush(Color.FromArgb(c,c,c)))
            {
                graphics.FillRectangle(brush, position.Vector.X, position.Vector.Y, 1, 1);
            }
        }

        /// <summary>
        /// The caller keeps ownership of the brush; it is not disposed here.
        /// </summary>
        public static void DrawPixel(this Graphics graphics, IR2Position position, Brush brush)
        {
            graphics.FillRectangle(brush, position.Vector.X, position.Vector.Y, 1, 1);
        }
    }
}
