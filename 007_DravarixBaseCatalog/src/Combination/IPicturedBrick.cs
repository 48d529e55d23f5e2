/*
 * Extends IBrick with a function that produces the brick's picture on demand.
 */
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Combination
{
    public interface IPicturedBrick : IBrick
    {
        Func<Bitmap> GetPic { get; }
    }
}
