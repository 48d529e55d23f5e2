/*
 * Exposes a Func delegate that returns a Bitmap when invoked.
 */
using System;
using System.Drawing;

namespace Dravarix.Base.Utils
{
    public interface IPictured
    {
        Func<Bitmap> GetPic { get; }
    }
}
