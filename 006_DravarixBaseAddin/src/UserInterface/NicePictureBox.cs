/*
 * Picture box that starts in Zoom mode with high-quality bicubic interpolation. Before each base
 * paint, it copies its InterpolationMode onto the Graphics object, so scaled images are drawn with
 * the chosen mode.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public class NicePictureBox : PictureBox
    {
        #region Constructors
        public NicePictureBox()
        {
            InterpolationMode = InterpolationMode.HighQualityBicubic;
            SizeMode = PictureBoxSizeMode.Zoom;
        }
        #endregion

        #region Summary
        public InterpolationMode InterpolationMode { get; set; }
        #endregion

        #region Methods
        protected override void OnPaint(PaintEventArgs paintEventArgs)
        {
            paintEventArgs.Graphics.InterpolationMode = InterpolationMode;
            base.OnPaint(paintEventArgs);
        }
        #endregion
    }
}
