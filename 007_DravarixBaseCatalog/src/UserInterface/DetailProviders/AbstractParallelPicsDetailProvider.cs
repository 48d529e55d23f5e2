/*
 * Draws an item as a row of pictures side by side, composed by PackagePicFactory.GetParallelPics
 * from one image source per slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
    public abstract class AbstractParallelPicsDetailProvider<T> : AbstractPicturedDetailProvider<T> where T : class
    {
        protected abstract Func<Image>[] GetPicturedObjects(T obj);

        protected AbstractParallelPicsDetailProvider(Control control, int picCount = 3, int height = 80, int? tooltipScale = null) : base(control, height * picCount, height, tooltipScale)
        {
            PicCount = picCount;
        }

        protected int PicCount { get; }

        protected override Image GetPic(T obj, int height)
        {
            // Keeps the PicWidth/PicHeight ratio at any height: a ratio of 3 at height 40 gives
            // width round(120.0) = 120.
            return PackagePicFactory.GetParallelPics((int)Math.Round(PicWidth / (double)PicHeight * height), height, PicCount, GetPicturedObjects(obj));
        }
    }
}
