/*
 * Lays several images of one item side by side. The picture strip is picCount times the height
 * wide, and GetPic scales that width to any requested height before passing the subclass's image
 * factories to PackagePicFactory.GetParallelPics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.UserInterface.DetailProviders
{
    public abstract class AbstractParallelPicsDetailProvider<T> : AbstractPicturedDetailProvider<T> where T : class
    {
        protected abstract Func<Image>[] GetPicturedObjects(T obj);
        private int PicCount { get; }

        protected AbstractParallelPicsDetailProvider(Control control, int picCount = 3, int height = 80, int? tooltipHeight = null) : base(control, height*picCount, height, tooltipHeight: tooltipHeight, tooltipWidth: (tooltipHeight??height) * picCount)
        {
            PicCount = picCount;
        }

        protected override Image GetPic(T obj, int height)
        {
            // Keeps the strip's ratio: with picCount 3 and height 80, PicWidth is 240, so a
            // tooltip height of 100 gives round(240 / 80 * 100) = 300.
            return PackagePicFactory.GetParallelPics((int) (Math.Round(((double) PicWidth)/PicHeight*height)), height, PicCount, GetPicturedObjects(obj));
        }
    }
}
